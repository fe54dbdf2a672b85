/*
 * A node of the sessions tree that is also its stored JSON form. The [ObservableProperty] fields
 * generate change-notifying properties for the bindings. [JsonIgnore] keeps runtime-only state out
 * of the saved data: the connection count, the drop indicator and the derived flags.
 */
using System.Collections.ObjectModel;
using System.Text.Json.Serialization;
using CommunityToolkit.Mvvm.ComponentModel;

namespace SshKa.App.Models;

/// <summary>One tree node: a session or a folder.</summary>
public partial class SessionItem : ObservableObject
{
    /// <summary>
    /// A new instance gets a fresh Guid; on deserialization, the stored value replaces it through
    /// the setter.
    /// </summary>
    public Guid Id { get; set; } = Guid.NewGuid();

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(DisplayName))]
    private string _name = "";

    public bool IsFolder { get; set; }

    /// <summary>Child nodes. Empty for a session. Populated when the tree is deserialized.</summary>
    [JsonObjectCreationHandling(JsonObjectCreationHandling.Populate)]
    public ObservableCollection<SessionItem> Children { get; } = new();

    public Protocol Protocol { get; set; }
    public string Host { get; set; } = "";
    public int Port { get; set; } = 22;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(DisplayName))]
    private string _username = "";

    public AuthKind Auth { get; set; }
    public string KeyPath { get; set; } = "";

    /// <summary>
    /// Unlike the [JsonIgnore] members, this value is serialized with the node.
    /// </summary>
    public string Password { get; set; } = "";

    public string Passphrase { get; set; } = "";

    [ObservableProperty]
    private bool _isExpanded;

    /// <summary>
    /// This is a count rather than a flag, so IsConnected stays true until the count falls back to
    /// zero; it is not saved.
    /// </summary>
    [ObservableProperty]
    [property: JsonIgnore]
    [NotifyPropertyChangedFor(nameof(IsConnected))]
    private int _connectionCount;

    [JsonIgnore]
    public bool IsConnected => ConnectionCount > 0;

    /// <summary>
    /// Changing this value raises notifications for all three Is* flags, so drop highlighting stays
    /// in step.
    /// </summary>
    [ObservableProperty]
    [property: JsonIgnore]
    [NotifyPropertyChangedFor(nameof(IsDropBefore), nameof(IsDropAfter), nameof(IsDropInto))]
    private DropIndicator _dropIndicator;

    [JsonIgnore] public bool IsDropBefore => DropIndicator == DropIndicator.Before;
    [JsonIgnore] public bool IsDropAfter => DropIndicator == DropIndicator.After;
    [JsonIgnore] public bool IsDropInto => DropIndicator == DropIndicator.Into;

    /// <summary>
    /// Name "web" with Username "root" gives "web (root)"; a folder, or an empty Username, gives
    /// Name alone.
    /// </summary>
    [JsonIgnore]
    public string DisplayName => !IsFolder && !string.IsNullOrEmpty(Username)
        ? $"{Name} ({Username})"
        : Name;

    /// <summary>True if the node sits anywhere below this one - used to keep a folder out of itself.</summary>
    public bool Contains(SessionItem node)
    {
        // This is a recursive reference check over all descendants. A node never contains itself,
        // so callers must compare equality separately. For example, if A holds B and B holds C,
        // then A.Contains(C) is true and C.Contains(A) is false.
        return Children.Any(c => ReferenceEquals(c, node) || c.Contains(node));
    }
}
