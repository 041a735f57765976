/*
 * Stand-in for the Dravonix back-end server, which can't be had here. Start it with
 * `dotnet run --project stubs/Dravonix.Stubs.Server --urls http://localhost:5080`.
 */
Dravonix.Stubs.Server.StandInServer.Create(args).Run();
