/*
 * Checks SessionItem: a System.Text.Json round trip keeps Ids and nested Children but leaves out
 * runtime-only ConnectionCount and DropIndicator; DisplayName adds the user in parentheses only
 * for a session that has one; Contains searches descendants only.
 */
using System.Text.Json;
using SshKa.App.Models;

namespace SshKa.App.Tests;

public class SessionItemTests
{
    [Fact]
    public void Json_round_trip_keeps_the_tree_and_leaves_runtime_state_out()
    {
        // Non-default runtime values make their absence from the JSON visible, and ConnectionCount
        // must come back as 0.
        var leaf = new SessionItem { Name = "web", Username = "root", ConnectionCount = 2, DropIndicator = DropIndicator.Into };
        var folder = new SessionItem { Name = "prod", IsFolder = true, Children = { new SessionItem { Name = "dc", IsFolder = true, Children = { leaf } } } };

        var json = JsonSerializer.Serialize(folder);
        var loaded = JsonSerializer.Deserialize<SessionItem>(json)!;

        Assert.DoesNotContain("ConnectionCount", json);
        Assert.DoesNotContain("DropIndicator", json);
        var loadedLeaf = Assert.Single(Assert.Single(loaded.Children).Children);
        // Equal Ids after loading show that identity is read from the JSON.
        Assert.Equal(folder.Id, loaded.Id);
        Assert.Equal(leaf.Id, loadedLeaf.Id);
        Assert.Equal("web", loadedLeaf.Name);
        Assert.Equal(0, loadedLeaf.ConnectionCount);
    }

    [Fact]
    public void DisplayName_shows_the_login_of_a_session_only()
    {
        Assert.Equal("web (root)", new SessionItem { Name = "web", Username = "root" }.DisplayName);
        Assert.Equal("web", new SessionItem { Name = "web" }.DisplayName);
        // A folder shows only its name even when a user name is set.
        Assert.Equal("prod", new SessionItem { Name = "prod", IsFolder = true, Username = "root" }.DisplayName);
    }

    [Fact]
    public void Contains_finds_a_grandchild_but_not_the_node_itself()
    {
        var grandchild = new SessionItem();
        var root = new SessionItem { IsFolder = true, Children = { new SessionItem { IsFolder = true, Children = { grandchild } } } };

        Assert.True(root.Contains(grandchild));
        // Contains looks at descendants, two levels down here, and is false for the node itself.
        Assert.False(root.Contains(root));
    }
}
