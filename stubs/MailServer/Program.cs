// Stand-in for SendGrid's mail API, on the address given with --urls: POST /v3/mail/send with a bearer key
// answers 202, appends the message (to, subject, text) to the outbox file (the setting MAIL_OUTBOX,
// default outbox.txt in the working folder) and prints it. Nothing else is served.
using System.Text.Json;

var app = WebApplication.Create(args);
var outbox = Environment.GetEnvironmentVariable("MAIL_OUTBOX") is { Length: > 0 } path ? path : "outbox.txt";

app.MapPost("/v3/mail/send", async (HttpRequest request) =>
{
    var authorization = request.Headers.Authorization.ToString();
    if (!authorization.StartsWith("Bearer ") || authorization.Length <= "Bearer ".Length)
    {
        return Results.Unauthorized();
    }
    using var mail = await JsonDocument.ParseAsync(request.Body);
    var to = mail.RootElement.GetProperty("personalizations").EnumerateArray()
        .SelectMany(p => p.GetProperty("to").EnumerateArray()).Select(a => a.GetProperty("email").GetString());
    var text = mail.RootElement.GetProperty("content").EnumerateArray()
        .FirstOrDefault(c => c.GetProperty("type").GetString() == "text/plain");
    var message = "To: " + string.Join(", ", to) + "\nSubject: " + mail.RootElement.GetProperty("subject").GetString()
        + "\n\n" + (text.ValueKind == JsonValueKind.Undefined ? "" : text.GetProperty("value").GetString()) + "\n\n";
    File.AppendAllText(outbox, message);
    Console.Write(message);
    return Results.StatusCode(202);
});

app.Run();
