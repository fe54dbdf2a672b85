using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.LogicalTree;

namespace SshKa.App.Localization;

/// Text catalogue of the interface.
/// <para>
/// The interface is written in Russian to start with: the texts live in the .axaml files and as
/// literals in the code. When English is chosen, <see cref="Apply"/> walks the interface once and
/// replaces those texts with translations looked up by the original Russian text — no runtime
/// bindings, no pass-through services, everything in one place.
/// </para>
public static class Loc
{
    /// <summary>
    /// Read once when the class is first used, so a language change in settings only takes effect
    /// after a restart.
    /// </summary>
    private static readonly bool English = Storage.AppSettings.Current.Language == "en";

    /// True when the interface is switched to English (the language change applies after a restart).
    public static bool IsEnglish => English;

    /// Translation of the Russian text; the text itself when it is Russian or untranslated.
    public static string T(string ru) => English && Strings.En.TryGetValue(ru, out var en) ? en : ru;

    /// Translation of a format string with {0}, {1}... — translate the whole string, not its parts,
    /// because word order differs between the languages.
    public static string F(string ru, params object[] args) => string.Format(T(ru), args);

    /// Translates a logical tree once, from the root (possibly the root of a window or a menu).
    public static void Apply(ILogical root)
    {
        // The Russian interface is already in its source language, so nothing is walked.
        if (!English) return;
        Walk(root);                                        // the root itself is not a descendant
        // Only logical descendants are reached. Context menus are outside this tree and are picked
        // up in Walk.
        foreach (var node in root.GetLogicalDescendants()) Walk(node);
    }

    private static void Walk(ILogical node)
    {
        switch (node)
        {
            // Only the first matching case runs. Empty or null texts are skipped, and T returns
            // untranslated text unchanged.
            case Window w when w.Title is { Length: > 0 } t: w.Title = T(t); break;
            case TextBlock tb when tb.Text is { Length: > 0 } t: tb.Text = T(t); break;
            // This must come before ContentControl. A HeaderedContentControl is also a
            // ContentControl, so with the order reversed its Header would never be translated.
            case HeaderedContentControl { Header: string h } hc: hc.Header = T(h); break;
            // Button and other content-only controls keep their text in Content.
            case ContentControl { Content: string c } cc: cc.Content = T(c); break;
            // Only the placeholder is translated; a TextBox's Text is user input and stays as it
            // is.
            case TextBox { PlaceholderText: { Length: > 0 } p } tb: tb.PlaceholderText = T(p); break;
            case HeaderedItemsControl { Header: string h } hi: hi.Header = T(h); break;
            // MenuItem keeps its text in Header and is neither of the two above.
            case HeaderedSelectingItemsControl { Header: string h } hs: hs.Header = T(h); break;
        }

        // Tooltips and context menus are outside the logical tree, so they are handled for every
        // control, whatever case matched above.
        if (node is Control control)
        {
            // Only string tooltips are translated; a tooltip holding a control, or one set after
            // Apply, stays as it is.
            if (ToolTip.GetTip(control) is string tip) ToolTip.SetTip(control, T(tip));
            if (control.ContextMenu is { } ctx)
            {
                // The menu is walked from its own root, as in Apply, because it is not a logical
                // descendant of the control.
                Walk(ctx);
                foreach (var n in ctx.GetLogicalDescendants()) Walk(n);
            }
        }
    }
}
