// Stand-in for the game's HTTP servers: started by hand with `dotnet run --project stubs/GameServer -- --urls http://127.0.0.1:5080`.
// It writes its certificate to game-server.pem in the temp folder, for the game to trust (SSL_CERT_FILE).
string pem = Path.Combine(Path.GetTempPath(), "game-server.pem");
File.WriteAllText(pem, GameServerHost.Certificate.ExportCertificatePem());
Console.WriteLine("Certificate: " + pem);
GameServerHost.Build(args).Run();
