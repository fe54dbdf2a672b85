/*
 * Checks the Loc helpers: Apply walks a window's control tree and replaces known texts in titles,
 * text, content, tooltips, context-menu items, tab headers and placeholders, while F translates a
 * template before filling in its arguments.
 */
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using SshKa.App.Localization;

namespace SshKa.App.Tests;

public class LocTests
{
    /// <summary>
    /// Creating Avalonia controls needs the headless UI thread that this attribute provides.
    /// </summary>
    [AvaloniaFact]
    public void Apply_translates_a_window_and_its_context_menu()
    {
        var menuItem = new MenuItem { Header = "Подключиться" };
        var button = new Button { Content = "Открыть", ContextMenu = new ContextMenu { Items = { menuItem } } };
        // A tooltip is an attached property, so Apply must reach it through ToolTip rather than
        // through the button's own properties.
        ToolTip.SetTip(button, "Закрыть приложение");
        var tab = new TabItem { Header = "Сессии" };
        var text = new TextBlock { Text = "Новая папка" };
        // A TextBox's Text is user input and must stay unchanged, even though it matches a known
        // text; only the placeholder is translated.
        var box = new TextBox { PlaceholderText = "Название папки", Text = "Пароль" };
        // A text with no known translation is left as it is, not blanked.
        var untranslated = new TextBlock { Text = "Нет такого текста" };
        var window = new Window
        {
            Title = "Настройки",
            Content = new StackPanel { Children = { text, button, new TabControl { Items = { tab } }, box, untranslated } },
        };

        Loc.Apply(window);

        Assert.Equal("Settings", window.Title);
        Assert.Equal("New folder", text.Text);
        Assert.Equal("Open", button.Content);
        Assert.Equal("Close the application", ToolTip.GetTip(button));
        Assert.Equal("Connect", menuItem.Header);
        Assert.Equal("Sessions", tab.Header);
        Assert.Equal("Folder name", box.PlaceholderText);
        Assert.Equal("Пароль", box.Text);
        Assert.Equal("Нет такого текста", untranslated.Text);
    }

    [Fact]
    public void F_formats_the_translation_with_the_arguments()
    {
        // The lookup uses the template with its {0} and {1} still in place, and only then are the
        // arguments inserted.
        Assert.Equal("Password for root@db1", Loc.F("Пароль для {0}@{1}", "root", "db1"));
    }
}
