namespace SshKa.App.Models;

/// <summary>
/// Where a drag in the manager tree would land: reorder before or after
/// the item under the cursor, move into a folder, or <see cref="None"/>.
/// </summary>
public enum DropIndicator
{
    /// <summary>
    /// None is the zero value, so default(DropIndicator) means no drop target.
    /// </summary>
    None,
    /// <summary>Reorder (and reparent) before the item under the cursor.</summary>
    Before,
    /// <summary>Reorder (and reparent) after the item under the cursor.</summary>
    After,
    /// <summary>Move into the folder under the cursor.</summary>
    Into,
}
