/*
 * Integration tests against a live OpenSSH server: each test builds a SessionItem from
 * SSHKA_TEST_* settings, connects the SFTP or SCP implementation of IRemoteFileSystem and works
 * under the remote home directory. Test folders get unique or distinctive names and are deleted
 * before the assertions run, so a failed assertion does not leave them on the server. Together the
 * tests cover a full folder round trip in both modes, password login, the permission-bit rules of
 * each mode and how SCP reports a failed remote command.
 */
using SshKa.App.Files;
using SshKa.App.Models;
using SshKa.App.Storage;

namespace SshKa.App.Tests;

/// <summary>Runs against the OpenSSH server that test.sh starts and describes in SSHKA_TEST_* variables.</summary>
public class RemoteFileSystemTests
{
    /// <summary>
    /// Throws instead of returning null, so a run outside the script fails with a hint rather than
    /// a null reference later.
    /// </summary>
    private static string Setting(string name) => Environment.GetEnvironmentVariable("SSHKA_TEST_" + name)
        ?? throw new InvalidOperationException($"SSHKA_TEST_{name} is not set: run the tests through test.sh");

    /// <summary>
    /// Only the credential for the chosen method is read, so password tests need no KEY setting and
    /// key tests need no PASSWORD.
    /// </summary>
    private static SessionItem Session(AuthKind auth) => new()
    {
        Host = Setting("HOST"), Port = int.Parse(Setting("PORT")), Username = Setting("USER"), Auth = auth,
        Password = auth == AuthKind.Password ? Setting("PASSWORD") : "", KeyPath = auth == AuthKind.Key ? Setting("KEY") : "",
    };

    /// <summary>
    /// Returns an already connected file system; callers dispose it with `using`.
    /// </summary>
    private static async Task<IRemoteFileSystem> Connect(TransferProtocol protocol, AuthKind auth)
    {
        IRemoteFileSystem fs = protocol == TransferProtocol.Scp ? new ScpFileSystem(Session(auth)) : new SftpFileSystem(Session(auth));
        await fs.ConnectAsync();
        return fs;
    }

    /// <summary>Collects reports as they come, unlike Progress, which posts them later.</summary>
    private sealed class Reports : List<TransferProgress>, IProgress<TransferProgress>
    {
        /// <summary>
        /// Adding during the call means every report is in the list once the awaited transfer
        /// completes.
        /// </summary>
        public void Report(TransferProgress value) => Add(value);
    }

    [Theory]
    [InlineData(TransferProtocol.Sftp)]
    [InlineData(TransferProtocol.Scp)]
    public async Task Upload_list_rename_chmod_download_and_delete_a_folder(TransferProtocol protocol)
    {
        using var fs = await Connect(protocol, AuthKind.Key);
        // A GUID in "N" form keeps runs from colliding, and the final StartsWith check then
        // catches both the original and the renamed folder.
        var name = "job-" + Guid.NewGuid().ToString("N");
        var local = Directory.CreateTempSubdirectory("sshka-up").FullName;
        var folder = Path.Combine(local, name);
        Directory.CreateDirectory(Path.Combine(folder, "sub"));
        // Random content makes the byte-for-byte comparison after download prove the whole file
        // arrived intact, not just its length.
        var data = new byte[200_000];
        Random.Shared.NextBytes(data);
        File.WriteAllBytes(Path.Combine(folder, "data.bin"), data);
        File.WriteAllText(Path.Combine(folder, "a.txt"), "hello");
        File.WriteAllText(Path.Combine(folder, "sub", "c.txt"), "nested");
        var home = await fs.HomeAsync();
        var uploads = new Reports();

        await fs.UploadAsync(folder, home, uploads);
        var listed = (await fs.ListAsync(home + "/" + name)).OrderBy(e => e.Name).ToList();
        await fs.RenameAsync(home + "/" + name, home + "/" + name + "-renamed");
        // 0b110_000_000 is octal 600: read and write for the owner only.
        await fs.ChangePermissionsAsync(home + "/" + name + "-renamed/a.txt", 0b110_000_000);
        var renamed = (await fs.ListAsync(home)).Single(e => e.Name == name + "-renamed");
        var chmodded = (await fs.ListAsync(renamed.FullPath)).Single(e => e.Name == "a.txt");
        var down = Directory.CreateTempSubdirectory("sshka-down").FullName;
        var copy = Directory.CreateDirectory(Path.Combine(down, name + "-renamed")).FullName;
        // The stale local a.txt is longer than "hello", so the later "hello" check proves the
        // download replaces the file instead of writing over its start.
        File.WriteAllText(Path.Combine(copy, "a.txt"), "an older and longer text");
        // Downloading the folder into `down` recreates it as down/<name>-renamed, which is `copy`.
        await fs.DownloadAsync(renamed, down, new Reports());
        await fs.DeleteAsync(renamed);

        Assert.Equal(["a.txt", "data.bin", "sub"], listed.Select(e => e.Name));
        // Only the two files are checked; "hello" is 5 bytes and the directory's size is not
        // compared.
        Assert.Equal([5L, 200_000L], listed.Take(2).Select(e => e.Size));
        Assert.Equal([false, false, true], listed.Select(e => e.IsDirectory));
        // Expects a report for data.bin that carries its full 200,000-byte size.
        Assert.Contains(new TransferProgress("data.bin", 200_000, 200_000), uploads);
        Assert.True(renamed.IsDirectory);
        Assert.Equal(0b110_000_000, chmodded.Permissions);
        Assert.Equal(data, File.ReadAllBytes(Path.Combine(copy, "data.bin")));
        Assert.Equal("hello", File.ReadAllText(Path.Combine(copy, "a.txt")));
        Assert.Equal("nested", File.ReadAllText(Path.Combine(copy, "sub", "c.txt")));
        Assert.DoesNotContain(await fs.ListAsync(home), e => e.Name.StartsWith(name));
    }

    [Fact]
    public async Task Password_login_starts_in_the_home_directory()
    {
        using var fs = await Connect(TransferProtocol.Sftp, AuthKind.Password);

        Assert.Equal("/home/" + Setting("USER"), await fs.HomeAsync());
    }

    [Fact]
    public async Task Sftp_refuses_special_permission_bits()
    {
        using var fs = await Connect(TransferProtocol.Sftp, AuthKind.Key);
        var home = await fs.HomeAsync();

        // 0b100_111_101_101 is octal 4755: setuid plus rwxr-xr-x, which the SFTP implementation
        // rejects before sending anything.
        var error = await Assert.ThrowsAsync<NotSupportedException>(() => fs.ChangePermissionsAsync(home, 0b100_111_101_101));

        Assert.Equal("Special permissions (setuid, setgid, sticky) can only be changed in SCP mode", error.Message);
    }

    [Fact]
    public async Task Scp_keeps_special_bits_and_odd_names()
    {
        using var fs = await Connect(TransferProtocol.Scp, AuthKind.Key);
        // A space and an apostrophe in the names would break an unquoted remote shell command,
        // which SCP mode runs (the delete test below shows it running rm).
        var folder = Directory.CreateDirectory(Path.Combine(Directory.CreateTempSubdirectory("sshka-odd").FullName, "it's a dir")).FullName;
        File.WriteAllText(Path.Combine(folder, "run me"), "#!/bin/sh");
        var home = await fs.HomeAsync();

        await fs.UploadAsync(folder, home, new Reports());
        var uploaded = (await fs.ListAsync(home)).Single(e => e.Name == "it's a dir");
        await fs.ChangePermissionsAsync(uploaded.FullPath + "/run me", 0b100_111_101_101);
        var file = Assert.Single(await fs.ListAsync(uploaded.FullPath));
        await fs.DeleteAsync(uploaded);

        // Comparing a tuple checks the name and the special bits in one assertion.
        Assert.Equal(("run me", 0b100_111_101_101), (file.Name, file.Permissions));
        Assert.DoesNotContain(await fs.ListAsync(home), e => e.Name == "it's a dir");
    }

    [Fact]
    public async Task Scp_command_failure_gives_the_exit_code_and_error_output()
    {
        using var fs = await Connect(TransferProtocol.Scp, AuthKind.Key);
        // Built by hand, since listing cannot return an entry for a path that does not exist.
        var missing = new RemoteEntry("missing", await fs.HomeAsync() + "/missing", false, 0, DateTime.Now, 0);

        var error = await Assert.ThrowsAsync<InvalidOperationException>(() => fs.DeleteAsync(missing));

        // The message holds the exit code and then the command's error output, here from rm.
        Assert.StartsWith("The command exited with code 1\nrm: ", error.Message);
    }
}
