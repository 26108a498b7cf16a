// Stand-in of Syviria's server, not the product's server: answers the program's endpoints on this machine.
// Start: dotnet run --project stubs/SyviriaServer -- --urls http://127.0.0.1:5080
// Point the program at it: SYVIRIA_SERVER=http://127.0.0.1:5080
SyviriaServer.StandInServer.Create(args).Run();
