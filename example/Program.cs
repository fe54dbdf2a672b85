// Lists a remote folder through the library: sftp|scp user@host[:port] [key-file|-] [remote-path].
// Without a key file ("-" or none) the password comes from SSHKA_PASSWORD.
using SshKa.App.Files;
using SshKa.App.Localization;
using SshKa.App.Models;
using SshKa.App.Storage;

// The last '@' splits user from host, so a user name containing '@' stays whole, and `at` must be
// above 0 so an empty user is rejected; for "me@box:2222" `at` is 2 and `host` becomes ["box",
// "2222"].
var at = args.Length > 1 ? args[1].LastIndexOf('@') : -1;
var host = at > 0 ? args[1][(at + 1)..].Split(':') : [];
var port = 22;
// With a single host part the short-circuit skips TryParse and `port` keeps 22; a non-numeric port
// fails TryParse and leads to the usage error.
if (args.Length is < 2 or > 4 || args[0] is not ("sftp" or "scp") || host.Length is 0 or > 2
    || host.Length == 2 && !int.TryParse(host[1], out port))
{
    Console.Error.WriteLine("usage: SshKa.App.Example sftp|scp user@host[:port] [key-file|-] [remote-path]");
    return 2;
}

// A missing third argument or "-" leaves the key empty, which selects password login below.
var key = args.Length > 2 && args[2] != "-" ? args[2] : "";
var session = new SessionItem
{
    Host = host[0], Port = port, Username = args[1][..at],
    Auth = key == "" ? AuthKind.Password : AuthKind.Key, KeyPath = key,
    Password = Environment.GetEnvironmentVariable("SSHKA_PASSWORD") ?? "",
};
try
{
    using IRemoteFileSystem fs = Enum.Parse<TransferProtocol>(args[0], true) == TransferProtocol.Scp
        ? new ScpFileSystem(session)
        : new SftpFileSystem(session);
    await fs.ConnectAsync();
    var path = args.Length > 3 ? args[3] : await fs.HomeAsync();
    Console.WriteLine($"{Loc.T("Имя"),-30} {Loc.T("Размер"),12} {Loc.T("Изменён"),-19} {Loc.T("Права")}");
    // Permissions print in base 8, so 0b110_100_100 shows as "644"; listing errors fall to the
    // catch and give exit code 1, apart from the 2 for usage errors.
    foreach (var entry in (await fs.ListAsync(path)).OrderBy(e => e.Name))
        Console.WriteLine($"{entry.Name,-30} {entry.Size,12} {entry.Modified:yyyy-MM-dd HH:mm:ss} {Convert.ToString(entry.Permissions, 8)}");
    return 0;
}
catch (Exception e)
{
    Console.Error.WriteLine(Loc.F("Ошибка: {0}", e.Message));
    return 1;
}
