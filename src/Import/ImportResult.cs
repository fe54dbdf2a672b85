using SshKa.App.Models;

namespace SshKa.App.Import;

/// <summary>Result of an import.</summary>
public sealed class ImportResult
{
    public int SessionCount { get; set; }

    /// <summary>Entries that could not be imported, with the reason.</summary>
    public List<string> Skipped { get; } = new();

    public List<SessionItem> Items { get; } = new();

    /// <summary>
    /// Returns (creating if needed) the folder contents at the given path; the path is names only.
    /// Folders are found by name, so a repeated import merges with what is already there.
    /// </summary>
    public static IList<SessionItem> FolderContents(IList<SessionItem> root, IReadOnlyList<string> path)
    {
        // An empty path returns the root list itself.
        var nodes = root;
        foreach (var name in path)
        {
            // Folder names are compared case-sensitively. A session with the same name is not
            // treated as a folder, and of several matching folders only the first is used.
            var folder = nodes.FirstOrDefault(i => i.IsFolder && i.Name == name)
                       ?? new SessionItem { IsFolder = true, Name = name };
            // Only a newly created folder is added, at the end; an existing one stays where it is.
            if (!nodes.Contains(folder)) nodes.Add(folder);
            nodes = folder.Children;
        }
        return nodes;
    }
}
