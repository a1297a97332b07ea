// Stand-in for the Android host's start: hands the app's launcher activity to the text-mode device,
// which reads actions from standard input and prints each screen.
using System;
using AndroidStandIn;

return new Device(typeof(ProEventsApp.Resource).Assembly).RunConsole(Console.In, Console.Out);
