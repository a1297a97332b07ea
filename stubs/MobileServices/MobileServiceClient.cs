// Stand-in for the Azure Mobile Apps client (Microsoft.WindowsAzure.MobileServices) and its back end,
// with only the members that the app calls. Every client, whatever its URL, reaches one table store:
// a JSON file whose path is the setting MOBILE_SERVICE_STORE (default mobile-service-store.json in the
// working folder), read and written on every call as a server would. A table is named after its model class.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace Microsoft.WindowsAzure.MobileServices
{
    public static class CurrentPlatform
    {
        public static void Init()
        {
        }
    }

    public class MobileServiceClient
    {
        public MobileServiceClient(string mobileAppUri)
        {
        }

        public IMobileServiceTable<T> GetTable<T>()
        {
            return new MobileServiceTable<T>();
        }
    }

    public interface IMobileServiceTableQuery<T>
    {
        Task<List<T>> ToListAsync();
    }

    public interface IMobileServiceTable<T> : IMobileServiceTableQuery<T>
    {
        IMobileServiceTableQuery<T> Where(Expression<Func<T, bool>> predicate);
        Task InsertAsync(T instance);
        Task UpdateAsync(T instance);
        Task DeleteAsync(T instance);
    }

    class MobileServiceTable<T> : IMobileServiceTable<T>
    {
        static readonly string Name = typeof(T).Name;
        static readonly PropertyInfo Id = typeof(T).GetProperty("ID", BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
        readonly Func<T, bool> predicate;

        public MobileServiceTable(Func<T, bool> predicate = null)
        {
            this.predicate = predicate;
        }

        public IMobileServiceTableQuery<T> Where(Expression<Func<T, bool>> predicate)
        {
            // The back end filters every row; the values the predicate closes over are read now.
            return new MobileServiceTable<T>(predicate.Compile());
        }

        public Task<List<T>> ToListAsync()
        {
            var rows = Rows(Load()).Select(row => row.Deserialize<T>());
            return Task.FromResult((predicate == null ? rows : rows.Where(predicate)).ToList());
        }

        public Task InsertAsync(T instance)
        {
            var store = Load();
            Id.SetValue(instance, Guid.NewGuid().ToString("N"));
            Rows(store).Add(JsonSerializer.SerializeToNode(instance));
            Save(store);
            return Task.CompletedTask;
        }

        public Task UpdateAsync(T instance)
        {
            var store = Load();
            Rows(store)[IndexOf(store, instance)] = JsonSerializer.SerializeToNode(instance);
            Save(store);
            return Task.CompletedTask;
        }

        public Task DeleteAsync(T instance)
        {
            var store = Load();
            Rows(store).RemoveAt(IndexOf(store, instance));
            Save(store);
            return Task.CompletedTask;
        }

        static int IndexOf(JsonObject store, T instance)
        {
            var id = (string)Id.GetValue(instance);
            var rows = Rows(store);
            for (int i = 0; i < rows.Count; i++)
            {
                if (id != null && (string)rows[i][Id.Name] == id)
                {
                    return i;
                }
            }
            throw new InvalidOperationException("The request could not be completed. (Not Found): no " + Name + " row has the id '" + id + "'.");
        }

        static JsonArray Rows(JsonObject store)
        {
            if (store[Name] is not JsonArray rows)
            {
                store[Name] = rows = new JsonArray();
            }
            return rows;
        }

        static string Path => Environment.GetEnvironmentVariable("MOBILE_SERVICE_STORE") is { Length: > 0 } path ? path : "mobile-service-store.json";

        static JsonObject Load()
        {
            return File.Exists(Path) ? JsonNode.Parse(File.ReadAllText(Path)).AsObject() : new JsonObject();
        }

        static void Save(JsonObject store)
        {
            File.WriteAllText(Path, store.ToJsonString(new JsonSerializerOptions { WriteIndented = true }));
        }
    }
}

namespace Microsoft.WindowsAzure.MobileServices.Sync
{
    // Named in the app's using directives only.
    static class Namespace
    {
    }
}
