// Stand-in for the game's HTTP servers: started by hand with `dotnet run --project stubs/GameServer -- --urls http://127.0.0.1:5080`.
GameServerHost.Build(args).Run();
