/*
 * Drives the app end to end on the text-mode device, the way a user would. Each test sets up
 * members, hosted events and event follows through the DeviceTest helpers, signs in and sends
 * actions: click, type, select, tap, menu, date, time and back. It then asserts on the printed
 * screen and on the rows the back end holds. A screen is matched by its "== Label ==" header and
 * by lines of the form "id: text" or "id [kind]". WhileBackEndFails sends actions while the back
 * end fails, and the tests expect the generic error toast and no new or changed row before they
 * retry with Do.
 */
using System;
using System.Linq;
using Xunit;

namespace ProEventsApp.Tests
{
    /// <summary>
    /// One test a job of the app, each through its screens from the launcher.
    /// </summary>
    public class JobTests : DeviceTest
    {
        /// <summary>
        /// Built under the running culture, and the saved event must hold exactly this text. It
        /// matches the "date 2027-03-05" and "time 14:30" actions below, so changing either action
        /// means changing these values too.
        /// </summary>
        static readonly string Date = new DateTime(2027, 3, 5).ToLongDateString();
        static readonly string Time = new DateTime(1, 1, 1, 14, 30, 0).ToShortTimeString();
        /// <summary>
        /// The app's toast for a failed back-end call. Contains compares it character for
        /// character, so it must equal the app's text exactly.
        /// </summary>
        const string Error = "toast: An error has occured, please try again.";

        [Fact]
        public void SignUpRefusesMismatchedPasswordsThenSavesTheMember()
        {
            // While the sign-up dialog is open, Find searches the dialog before the activity. So
            // txtUsername and txtPassword fill the dialog's fields, not the launcher's fields that
            // carry the same ids.
            var screen = Do("click btnSignUp", "type txtUsername ann", "type txtPassword a1", "type txtConfirmPassword a2", "click btnDialogSignup");
            // A refused sign-up leaves the launcher, labelled ProEvents, on screen and writes no
            // users row.
            Assert.StartsWith("== ProEvents ==", screen);
            Assert.Contains("toast: Passwords do not match", screen);
            Assert.Empty(Rows("users"));

            // A successful sign-up opens UpdateProfile at once. The new UserProf row takes the
            // users row's ID as userID and the username as Username.
            screen = Do("click btnSignUp", "type txtUsername ann", "type txtPassword a1", "type txtConfirmPassword a1", "click btnDialogSignup");
            Assert.StartsWith("== UpdateProfile ==", screen);
            Assert.Equal("a1", (string)Rows("users").Single()["password"]);
            Assert.Equal((string)Rows("users")[0]["ID"], (string)Rows("UserProf").Single()["userID"]);
            Assert.Equal("ann", (string)Rows("UserProf")[0]["Username"]);

            // back leaves UpdateProfile for the launcher beneath it. Only then does the failing
            // sign-up for bob run, and it must leave ann's users row as the only one.
            screen = WhileBackEndFails("back", "click btnSignUp", "type txtUsername bob", "type txtPassword b1", "type txtConfirmPassword b1", "click btnDialogSignup");
            Assert.StartsWith("== ProEvents ==", screen);
            Assert.Contains(Error, screen);
            Assert.Single(Rows("users"));
            // The dialog is closed now, so these ids reach the launcher's own sign-in fields.
            screen = Do("type txtUsername ann", "type txtPassword a1", "click btnSignIn");
            Assert.StartsWith("== MainProfile ==", screen);
            // A member made through sign-up has no picture yet, unlike members made by Member,
            // whose profile shows an image.
            Assert.Contains("imageView [image] none", screen);
        }

        [Fact]
        public void SignUpRefusesATakenUsername()
        {
            // Member writes both a users row and a UserProf row. A refused duplicate sign-up must
            // add to neither table, so each still holds exactly one row.
            Member("ann", "Music", "Cork");
            var screen = Do("click btnSignUp", "type txtUsername ann", "type txtPassword b1", "type txtConfirmPassword b1", "click btnDialogSignup");
            Assert.Contains("toast: Username already taken", screen);
            Assert.Single(Rows("users"));
            Assert.Single(Rows("UserProf"));
        }

        [Fact]
        public void SignInShowsTheOwnProfile()
        {
            Member("ann", "Music", "Cork");
            // A wrong password and a failing back end give different toasts. In both cases the
            // launcher stays on screen.
            var screen = Do("type txtUsername ann", "type txtPassword wrong", "click btnSignIn");
            Assert.StartsWith("== ProEvents ==", screen);
            Assert.Contains("toast: Incorrect username or password", screen);
            screen = WhileBackEndFails("type txtPassword ann-pw", "click btnSignIn");
            Assert.StartsWith("== ProEvents ==", screen);
            Assert.Contains(Error, screen);

            // The lines below depend on what Member stores: the last name Smith, a description of
            // "About" plus the username, and a picture.
            screen = SignIn("ann");
            Assert.StartsWith("== MainProfile ==", screen);
            Assert.Contains("FirstLast: Hello, my name is ann Smith", screen);
            Assert.Contains("location: I am from Cork", screen);
            Assert.Contains("major: My main Interest is Music", screen);
            Assert.Contains("description: About ann", screen);
            Assert.Contains("imageView [image] shown", screen);
            // With the back end failing, homeBTN shows the error toast, so the button must reach
            // the back end.
            Assert.Contains(Error, WhileBackEndFails("click homeBTN"));
        }

        [Fact]
        public void UpdateProfileChecksTheFieldsThenSaves()
        {
            Member("ann", "Music", "Cork");
            SignIn("ann");
            // Fields are checked one at a time: first name, then last name, then description. An
            // empty field prints as its id, a colon, the empty text and then the error after three
            // spaces.
            var screen = Do("click updateprofileBTN", "click saveBtnP");
            Assert.Contains("firstnameP:    <error: Cannot be Empty>", screen);
            // Typing sets the text, and that drops the error on firstnameP. The save then stops at
            // the next empty field.
            screen = Do("type firstnameP Ann", "click saveBtnP");
            Assert.Contains("lastnameP:    <error: Cannot be Empty>", screen);
            screen = Do("type lastnameP Lee", "click saveBtnP");
            Assert.Contains("descriptionP:    <error: Cannot be Empty>", screen);
            // A digit in the name is refused even with all three fields filled. The typed text
            // stays, and the error is shown next to it.
            screen = Do("type descriptionP Singer", "type firstnameP Ann2", "click saveBtnP");
            Assert.Contains("firstnameP: Ann2   <error: Invalid characters in name>", screen);
            // type keeps everything after the id as one text, so "Zoë Ann" is a single value. An
            // accented letter, a space, an apostrophe and a hyphen all pass the name check,
            // because this save gets as far as the back end and fails there. The stored Firstname
            // stays as Member wrote it.
            screen = WhileBackEndFails("type firstnameP Zoë Ann", "type lastnameP O'Neill-Lee", "click saveBtnP");
            Assert.StartsWith("== UpdateProfile ==", screen);
            Assert.Contains(Error, screen);
            Assert.Equal("ann", (string)Rows("UserProf")[0]["Firstname"]);

            // The retry keeps the fields typed before and adds new spinner choices. On success it
            // returns to MainProfile with every field written.
            screen = Do("select professionSpinnerP Art", "select locationSpinnerP Galway", "click saveBtnP");
            Assert.StartsWith("== MainProfile ==", screen);
            Assert.Contains("toast: User ann info Updated!", screen);
            var profile = Rows("UserProf").Single();
            Assert.Equal(("Zoë Ann", "O'Neill-Lee", "Art", "Galway", "Singer"), ((string)profile["Firstname"], (string)profile["Lastname"], (string)profile["Profession"], (string)profile["County"], (string)profile["Description"]));
        }

        [Fact]
        public void EventsPageOpensCreateSearchAndMyEvents()
        {
            Member("ann", "Music", "Cork");
            SignIn("ann");
            // The device keeps opened activities on a stack, so each back below returns to the
            // Events screen.
            Assert.StartsWith("== Events ==", Do("click eventsBTN"));
            Assert.StartsWith("== CreateEventForm ==", Do("click btnCreate"));
            Assert.StartsWith("== SearchEvent ==", Do("back", "click searchEvents"));
            Assert.StartsWith("== MyEvents ==", Do("back", "click myEvents"));
        }

        [Fact]
        public void CreateEventChecksTheFormThenSavesTheEventAndTheCreatorsAttendance()
        {
            Member("ann", "Music", "Cork");
            Member("bob", "Art", "Cork");
            // bob's event is already there, so the check before saving expects one EventsDB row,
            // and the saved row is later found by its creator.
            HostEvent("bob", "Jazz Night", "Music", "Cork");
            SignIn("ann");
            // The asserts fix the check order as name, date, description. Time, venue and spinners
            // are still untouched when the description error appears.
            var screen = Do("click eventsBTN", "click btnCreate", "click btn_EventSave");
            Assert.Contains("et_eventName:    <error: Cannot be Empty>", screen);
            screen = Do("type et_eventName Jazz Night", "click btn_EventSave");
            Assert.Contains("txt_EventDate:    <error: Cannot be Empty>", screen);
            // btn_EventDate opens a date picker. The date action closes it and reports the month
            // zero-based, as Android does, so the app's text must come out as March 5 to equal
            // Date.
            screen = Do("click btn_EventDate", "date 2027-03-05", "click btn_EventSave");
            Assert.Contains("et_createEventDesc:    <error: Cannot be Empty>", screen);
            Assert.Single(Rows("EventsDB"));

            // type keeps an address with spaces whole. These actions fill every field, so the two
            // saves that follow differ only in whether the back end fails.
            Do("click btn_EventTime", "time 14:30", "select eventLocation Dublin", "type txt_venueLocation 1 Main St",
                "select eventCategory Music", "type et_createEventDesc Live jazz");
            // With the back end failing, the form stays open and no success toast may show, even
            // though every field is valid.
            screen = WhileBackEndFails("click btn_EventSave");
            Assert.StartsWith("== CreateEventForm ==", screen);
            Assert.Contains(Error, screen);
            Assert.DoesNotContain("Event Created Successfully", screen);
            screen = Do("click btn_EventSave");
            Assert.StartsWith("== Events ==", screen);
            Assert.Contains("toast: Event Created Successfully", screen);
            var saved = Rows("EventsDB").Single(row => (string)row["CUsername"] == "ann");
            Assert.Equal(("ann", "Jazz Night", "Dublin", "1 Main St", Date, Time, "Music", "Live jazz"),
                ((string)saved["CUsername"], (string)saved["EventName"], (string)saved["Location"], (string)saved["Address"],
                (string)saved["Date"], (string)saved["Time"], (string)saved["Category"], (string)saved["Description"]));
            // Saving an event also records its creator as attending. The AttendingDB row's
            // AEventID is the new event's ID, and ACreator and AUsername are both ann.
            var attending = Rows("AttendingDB").Single(row => (string)row["AUsername"] == "ann");
            Assert.Equal(((string)saved["ID"], "ann", "ann", "Jazz Night"), ((string)attending["AEventID"], (string)attending["ACreator"], (string)attending["AUsername"], (string)attending["AEventName"]));
        }

        [Fact]
        public void SearchEventsByCategoryThenCancelFollowAndDetails()
        {
            // bob lives in Cork and works in Art. Jazz Night is a Music event in Dublin, yet it is
            // listed once Music is chosen, so this search does not filter on the member's county.
            Member("ann", "Music", "Dublin");
            Member("bob", "Art", "Cork", "bob@example.org");
            HostEvent("ann", "Jazz Night", "Music", "Dublin");
            HostEvent("ann", "Gallery", "Art", "Cork");
            SignIn("bob");
            // A failed load leaves the list with zero rows.
            var screen = WhileBackEndFails("click eventsBTN", "click searchEvents");
            Assert.Contains(Error, screen);
            Assert.Contains("myListView [list] 0 rows", screen);
            screen = Do("back", "click searchEvents");
            // A row's text is every non-empty text in the row's views, joined by " | ". Only the
            // leading part is asserted.
            Assert.Contains("myListView [list] 1 rows\n    0: Gallery", screen);
            screen = Do("select spnSearchEvents Music");
            Assert.Contains("myListView [list] 1 rows\n    0: Jazz Night | ann | Dublin", screen);

            // The failure shows the error on the tap itself, so tapping a row reaches the back end
            // before any menu opens.
            Assert.Contains(Error, WhileBackEndFails("tap myListView 0"));
            Assert.Contains("toast: Cancelled", Do("tap myListView 0", "menu Cancel"));
            // The menu opens while the back end works, so only the Follow choice meets the
            // failure.
            Do("tap myListView 0");
            Assert.Contains(Error, WhileBackEndFails("menu Follow"));
            Assert.Contains("toast: Success", Do("tap myListView 0", "menu Follow"));
            // The follow row takes bob's email, the fourth argument given to Member. Its AEventID
            // must equal the first EventsDB row's ID, which is Jazz Night, hosted first.
            var follow = Rows("AttendingDB").Single(row => (string)row["AUsername"] == "bob");
            Assert.Equal(("bob@example.org", "Jazz Night", "ann"), ((string)follow["AUserEmail"], (string)follow["AEventName"], (string)follow["ACreator"]));
            Assert.Equal((string)Rows("EventsDB")[0]["ID"], (string)follow["AEventID"]);

            screen = Do("tap myListView 0", "menu Details");
            Assert.StartsWith("== EventDetails ==", screen);
            Assert.Contains("EventName: Event Name: Jazz Night", screen);

            // Logged out, back on a screen of the session: the search has no member to follow with.
            screen = Do("click Logout", "back", "click EventsBTN", "click searchEvents", "tap myListView 0");
            Assert.Contains(Error, screen);
            Assert.DoesNotContain("-- menu", screen);
        }

        [Fact]
        public void NearbyEventsListsTheCategorysEventsInTheMembersCounty()
        {
            // bob lives in Dublin, so only events of the chosen category in Dublin are listed. Art
            // gives none, and Music gives Dublin Jam but not Cork Jam.
            Member("ann", "Music", "Cork");
            Member("bob", "Art", "Dublin");
            HostEvent("ann", "Cork Jam", "Music", "Cork");
            HostEvent("ann", "Dublin Jam", "Music", "Dublin");
            SignIn("bob");
            // A failing load still opens NearbyEvents and then shows the error.
            var screen = WhileBackEndFails("click eventsBTN", "click searchEvents", "click btnWidenEvent");
            Assert.StartsWith("== NearbyEvents ==", screen);
            Assert.Contains(Error, screen);
            screen = Do("back", "click btnWidenEvent");
            Assert.Contains("myListViewNE [list] 0 rows", screen);
            screen = Do("select spnSearchEvents Music");
            Assert.Contains("myListViewNE [list] 1 rows\n    0: Dublin Jam", screen);
            // Here a tap opens the event's details at once, with no menu. HeldAt shows the address
            // that HostEvent gave, 1 Main St.
            screen = Do("tap myListViewNE 0");
            Assert.StartsWith("== EventDetails ==", screen);
            Assert.Contains("HeldAt: Held at: 1 Main St", screen);
            Assert.StartsWith("== SearchEvent ==", Do("back", "click btnSearchEv"));
        }

        [Fact]
        public void EventDetailsListsWhoFollowsAndFollowsAnAttendee()
        {
            // joann's name contains "ann", but she neither hosts nor follows an event, so she must
            // not appear among the followers.
            Member("joann", "Science", "Galway");
            Member("ann", "Music", "Dublin");
            Member("bob", "Art", "Cork", "bob@example.org");
            HostEvent("ann", "Jazz Night", "Music", "Dublin");
            // FollowEvent makes bob attend the Music event. With the creator's own attendance, the
            // list below holds ann and then bob.
            FollowEvent("bob", "Music");
            SignIn("bob");
            Do("click eventsBTN", "click searchEvents", "select spnSearchEvents Music", "tap myListView 0");
            var screen = WhileBackEndFails("menu Details");
            Assert.StartsWith("== EventDetails ==", screen);
            Assert.Contains(Error, screen);
            screen = WhileBackEndFails("click WhoFollowEvent");
            Assert.StartsWith("== WhoFollowEvent ==", screen);
            Assert.Contains(Error, screen);
            // Two backs leave WhoFollowEvent and EventDetails for SearchEvent, whose list still
            // holds the row, so row 0 can be tapped again.
            screen = Do("back", "back", "tap myListView 0", "menu Details", "click WhoFollowEvent");
            Assert.StartsWith("== WhoFollowEvent ==", screen);
            Assert.Contains("WFEListView [list] 2 rows\n    0: ann | Music | Dublin | About ann\n    1: bob | Art | Cork", screen);

            Do("tap WFEListView 0");
            Assert.Contains(Error, WhileBackEndFails("menu follow"));
            Assert.Contains("toast: Success", Do("tap WFEListView 0", "menu follow"));
            // Username is the follower and FUsername the member being followed. FProfession is
            // copied from ann's profile.
            var follow = Rows("FollowingUser").Single();
            Assert.Equal(("bob", "ann", "Music"), ((string)follow["Username"], (string)follow["FUsername"], (string)follow["FProfession"]));
        }

        [Fact]
        public void MyEventsEditsAnEventAndItsAttendance()
        {
            Member("ann", "Music", "Dublin");
            HostEvent("ann", "Jazz Night", "Music", "Dublin");
            SignIn("ann");
            Assert.Contains(Error, WhileBackEndFails("click eventsBTN", "click myEvents"));
            // After the failed load, back returns to Events, and the retry lists ann's own event.
            var screen = Do("back", "click myEvents");
            Assert.Contains("myListViewEP [list] 1 rows\n    0: Jazz Night", screen);
            // CancelEvent only closes the menu with a toast. The event is kept, as the single
            // EventsDB row below shows.
            screen = Do("tap myListViewEP 0", "menu CancelEvent");
            Assert.Contains("toast: Cancelled", screen);

            // The edit form's name starts empty, so the first save stops there. The checks run in
            // the order name, date, address.
            screen = Do("tap myListViewEP 0", "menu EditEvent", "click saveBtnE");
            Assert.Contains("eventNameU:    <error: Cannot be Empty>", screen);
            screen = Do("type eventNameU Jazz Night 2", "click saveBtnE");
            Assert.Contains("dateU:    <error: Cannot be Empty>", screen);
            screen = Do("click dateBtn", "date 2027-03-05", "click saveBtnE");
            Assert.Contains("eventAddressU:    <error: Cannot be Empty>", screen);

            Do("type eventAddressU 2 High St", "select locationSpinnerU Galway", "click timeBtn", "time 14:30", "type eventDescriptionU Moved");
            screen = WhileBackEndFails("click saveBtnE");
            // A failed save keeps the edit form open; the form's label is EventEvent.
            Assert.StartsWith("== EventEvent ==", screen);
            Assert.Contains(Error, screen);
            screen = Do("click saveBtnE");
            Assert.StartsWith("== MyEvents ==", screen);
            Assert.Contains("toast: Event Updated Successfully", screen);
            // The list row shows the new name, the creator and the chosen county.
            Assert.Contains("0: Jazz Night 2 | ann | Galway", screen);
            var saved = Rows("EventsDB").Single();
            var attending = Rows("AttendingDB").Single();
            Assert.Equal(("Jazz Night 2", "2 High St", "Galway"), ((string)saved["EventName"], (string)saved["Address"], (string)saved["Location"]));
            // The edit also rewrites the attendance row: its event name and address follow the
            // event's, and AEventID still points at the same event.
            Assert.Equal(("Jazz Night 2", "2 High St", (string)saved["ID"]), ((string)attending["AEventName"], (string)attending["AAdress"], (string)attending["AEventID"]));
        }

        [Fact]
        public void FindPeopleByProfessionAndFollow()
        {
            // The first list holds only bob, the one member outside Music. Choosing Music then
            // lists ann herself as well as cat, so this search keeps the signed-in member.
            Member("ann", "Music", "Cork");
            Member("bob", "Art", "Dublin");
            Member("cat", "Music", "Dublin");
            SignIn("ann");
            // connectionsBTN loads from the back end, because its failure shows the error.
            Assert.Contains(Error, WhileBackEndFails("click connectionsBTN"));
            var screen = WhileBackEndFails("click Search");
            Assert.StartsWith("== ConnSearch ==", screen);
            Assert.Contains(Error, screen);
            screen = Do("back", "click Search");
            Assert.Contains("SearchList [list] 1 rows\n    0: bob", screen);
            screen = Do("select ConnSpinner Music");
            Assert.Contains("SearchList [list] 2 rows\n    0: ann | Music | Cork | About ann\n    1: cat", screen);
            // cancel closes the row's menu with a toast and writes no row.
            Assert.Contains("toast: Cancelled", Do("tap SearchList 1", "menu cancel"));
            Do("tap SearchList 1");
            // A failed follow must leave FollowingUser empty.
            Assert.Contains(Error, WhileBackEndFails("menu follow"));
            Assert.Empty(Rows("FollowingUser"));

            Assert.Contains("toast: Success", Do("tap SearchList 1", "menu follow"));
            var follow = Rows("FollowingUser").Single();
            // The follow row copies cat's first name and county. Member sets the first name equal
            // to the username.
            Assert.Equal(("ann", "cat", "cat", "Dublin"), ((string)follow["Username"], (string)follow["FUsername"], (string)follow["FFirstname"], (string)follow["FCounty"]));
        }

        [Fact]
        public void NearbyPeopleShareTheProfessionAndCounty()
        {
            // Nearby keeps to ann's county, Dublin. The first list holds only dan, and Music gives
            // ann and cat but leaves out bob, who lives in Cork.
            Member("ann", "Music", "Dublin");
            Member("bob", "Music", "Cork");
            Member("cat", "Music", "Dublin");
            Member("dan", "Art", "Dublin");
            SignIn("ann");
            var screen = Do("click connectionsBTN", "click Search", "click Nearby");
            Assert.StartsWith("== NearbyConnections ==", screen);
            Assert.Contains("nListView [list] 1 rows\n    0: dan", screen);
            screen = Do("select spinner_itemFilter Music");
            Assert.Contains("nListView [list] 2 rows\n    0: ann | Music | Dublin | About ann\n    1: cat | Music | Dublin", screen);

            Do("tap nListView 1");
            Assert.Contains(Error, WhileBackEndFails("menu followProfile"));
            Assert.Contains("toast: Success", Do("tap nListView 1", "menu followProfile"));
            var follow = Rows("FollowingUser").Single();
            Assert.Equal(("ann", "cat"), ((string)follow["Username"], (string)follow["FUsername"]));

            // Logged out, back on a screen of the session: there is no member's county to search in.
            screen = Do("click btnLogout", "back", "click bSearch", "click Nearby");
            Assert.StartsWith("== NearbyConnections ==", screen);
            Assert.Contains(Error, screen);
        }

        [Fact]
        public void ConnectionsViewsAProfileAndUnfollows()
        {
            Member("ann", "Music", "Cork");
            Member("bob", "Art", "Dublin");
            Member("cat", "Art", "Galway");
            SignIn("ann");
            // Under Art the SearchList rows are bob and then cat, so these two taps follow both.
            Do("click connectionsBTN", "click Search", "select ConnSpinner Art", "tap SearchList 0", "menu follow", "tap SearchList 1", "menu follow");
            var screen = Do("click Connections");
            Assert.StartsWith("== Connections ==", screen);
            // Connections rows add the full name, which Member sets to the username plus Smith.
            Assert.Contains("listView [list] 2 rows\n    0: bob | bob Smith | Art | Dublin | About bob\n    1: cat | cat Smith", screen);

            Do("tap listView 1");
            Assert.Contains(Error, WhileBackEndFails("menu view"));
            screen = Do("back", "tap listView 1", "menu view");
            Assert.StartsWith("== ViewProfile ==", screen);
            Assert.Contains("Name: Hello, my name is cat Smith", screen);
            Do("back", "tap listView 0");
            // A failed unfollow keeps both rows. The successful one removes bob's row and keeps
            // cat's.
            Assert.Contains(Error, WhileBackEndFails("menu unfollow"));
            Assert.Equal(2, Rows("FollowingUser").Count);
            Assert.Contains("toast: Success", Do("tap listView 0", "menu unfollow"));
            Assert.Equal("cat", (string)Rows("FollowingUser").Single()["FUsername"]);
        }

        [Fact]
        public void ProfileShowsTheEventsItFollowsAndBackKeepsTheSession()
        {
            Member("ann", "Music", "Cork");
            Member("bob", "Art", "Dublin", "bob@example.org");
            HostEvent("ann", "Jazz Night", "Music", "Cork");
            FollowEvent("bob", "Music");
            SignIn("ann");
            // ann follows bob from the search and then opens his profile from Connections. His
            // email, interest and picture come from Member.
            var screen = Do("click connectionsBTN", "click Search", "select ConnSpinner Art", "tap SearchList 0", "menu follow", "click Connections", "tap listView 0", "menu view");
            Assert.StartsWith("== ViewProfile ==", screen);
            Assert.Contains("Email: You can contact me at bob@example.org", screen);
            Assert.Contains("Interest: My main Interest is Art", screen);
            Assert.Contains("imageView1 [image] shown", screen);

            // This button lists the events that the viewed member, bob, attends. FollowEvent set
            // that up as ann's Jazz Night.
            Assert.Contains(Error, WhileBackEndFails("click ViewEventFollowingBTN"));
            screen = Do("back", "click ViewEventFollowingBTN");
            Assert.StartsWith("== ViewEventsFollow ==", screen);
            Assert.Contains("listView1 [list] 1 rows\n    0: Jazz Night | ann", screen);
            // BackProfileBTN returns to bob's profile. HomeBTN from there shows ann's own profile,
            // so the session still names ann.
            Assert.StartsWith("== ViewProfile ==", Do("click BackProfileBTN"));
            Assert.Contains("FirstLast: Hello, my name is ann Smith", Do("click HomeBTN"));
        }

        [Fact]
        public void MyFollowersViewsAFollowerAndFollowsBack()
        {
            // bobby's name starts with "bob", but bobby follows no one, so must not be listed
            // among ann's followers.
            Member("bobby", "Science", "Galway");
            Member("ann", "Music", "Cork");
            Member("bob", "Art", "Dublin");
            SignIn("bob");
            // bob follows ann, the only Music member, and then logs out so that ann can sign in.
            Do("click connectionsBTN", "click Search", "select ConnSpinner Music", "tap SearchList 0", "menu follow", "click Logout");
            SignIn("ann");
            Assert.Contains(Error, WhileBackEndFails("click viewFollowersBTN"));
            var screen = Do("back", "click viewFollowersBTN");
            Assert.StartsWith("== ViewFollowers ==", screen);
            // A follower row shows the follower's username, profession and county.
            Assert.Contains("listView1 [list] 1 rows\n    0: bob | Art | Dublin", screen);
            screen = Do("tap listView1 0", "menu viewProfileBTN");
            Assert.StartsWith("== ViewProfile ==", screen);
            Assert.Contains("Name: Hello, my name is bob Smith", screen);

            Do("back", "tap listView1 0");
            Assert.Contains(Error, WhileBackEndFails("menu FollowBTN"));
            // Following back makes bob a connection of ann, as ConnectionsBTN then shows.
            Assert.Contains("toast: Followed", Do("tap listView1 0", "menu FollowBTN"));
            screen = Do("click ConnectionsBTN");
            Assert.Contains("listView [list] 1 rows\n    0: bob | bob Smith | Art | Dublin | About bob", screen);
        }

        [Fact]
        public void BottomBarsOpenTheirPagesAndLogOutClearsTheSession()
        {
            Member("ann", "Music", "Cork");
            SignIn("ann");
            // Each click happens on the screen the previous click opened, so this chain also
            // checks which buttons each page carries.
            Assert.StartsWith("== Connections ==", Do("click connectionsBTN"));
            Assert.StartsWith("== ConnSearch ==", Do("click Search"));
            Assert.StartsWith("== NearbyConnections ==", Do("click Nearby"));
            Assert.StartsWith("== Events ==", Do("click btnEvents"));
            Assert.StartsWith("== SearchEvent ==", Do("click searchEvents"));
            Assert.StartsWith("== NearbyEvents ==", Do("click btnWidenEvent"));
            Assert.StartsWith("== Connections ==", Do("click btnConnections"));
            Assert.Contains("FirstLast: Hello, my name is ann Smith", Do("click Profile"));
            Assert.StartsWith("== ViewFollowers ==", Do("click viewFollowersBTN"));
            Assert.StartsWith("== ConnSearch ==", Do("click AllUserFollowBTN"));

            var screen = Do("click Logout");
            Assert.StartsWith("== ProEvents ==", screen);
            Assert.Contains("toast: Logged Out", screen);
            // The session's username lives in the UserInfo preferences. This one object is read
            // again after later sign-ins and sees the app's writes.
            var userInfo = Android.App.Application.Context.GetSharedPreferences("UserInfo", Android.Content.FileCreationMode.Private);
            Assert.Null(userInfo.GetString("Username", null));
            SignIn("ann");
            Assert.Equal("ann", userInfo.GetString("Username", null));
            // logout on this screen is a different id from Logout, because ids are matched by
            // exact case.
            Assert.StartsWith("== ProEvents ==", Do("click logout"));
            Assert.Null(userInfo.GetString("Username", null));
            // back returns to a screen left over from the session. With Username cleared, homeBTN
            // finds no profile.
            Assert.Contains("toast: Profile not found", Do("back", "click homeBTN"));
        }
    }
}
