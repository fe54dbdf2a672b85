/*
 * Checks that ImportResult.FolderContents follows a folder path under a root list, creating each
 * missing folder once and returning the same child list on a repeat call, and that an empty path
 * returns the root list itself.
 */
using SshKa.App.Import;
using SshKa.App.Models;

namespace SshKa.App.Tests;

public class ImportResultTests
{
    [Fact]
    public void FolderContents_creates_nested_folders_once_and_skips_sessions()
    {
        var root = new List<SessionItem> { new() { Name = "prod" } };

        var first = ImportResult.FolderContents(root, ["prod", "db"]);
        var second = ImportResult.FolderContents(root, ["prod", "db"]);

        Assert.Same(first, second);
        Assert.Equal(2, root.Count);
        // The existing "prod" is a session, not a folder, so a new folder of that name is appended
        // instead of being reused.
        Assert.False(root[0].IsFolder);
        var prod = root[1];
        Assert.True(prod.IsFolder);
        Assert.Equal("db", Assert.Single(prod.Children).Name);
        Assert.Same(root, ImportResult.FolderContents(root, []));
    }
}
