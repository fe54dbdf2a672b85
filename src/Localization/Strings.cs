/*
 * Maps each Russian interface text to its English version, and is used only through the
 * catalogue's lookup: a text is translated when it is found here, and otherwise it is shown
 * unchanged in Russian. Lookups compare whole strings, with the default case-sensitive ordinal
 * comparer, so a key must match the source text exactly. That includes trailing spaces,
 * guillemets, the single ellipsis character and embedded newlines. Format strings are looked up
 * before formatting, so their keys keep the {0}, {1:…} placeholders as they are. The English
 * choice is read once into a static readonly field, so this table is consulted only for the
 * language set at startup.
 */
namespace SshKa.App.Localization;

/// Translations of the interface: the key is the Russian text that appears in the code and in the
/// .axaml files (sometimes split into two or three keys because of its structure), the value is
/// the English one. Everything that is not here stays Russian.
internal static class Strings
{
    /// <summary>
    /// The index-initializer syntax assigns through the indexer, so a repeated key would silently
    /// overwrite the earlier value instead of throwing. For example, Loc.F("Удалить «{0}»?", "x")
    /// finds "Delete “{0}”?" here and formats it to "Delete “x”?". A sentence that is split into
    /// several keys, such as the server-key warning, is translated piece by piece. That is why the
    /// English values keep the trailing space of their Russian keys. The "\\bслово\\b" entry is a
    /// C# escaped literal whose runtime text is \bслово\b, a sample regular expression.
    /// </summary>
    public static readonly Dictionary<string, string> En = new()
    {
        // App-wide
        ["Б"] = "B", ["КБ"] = "KB", ["МБ"] = "MB", ["ГБ"] = "GB", ["ТБ"] = "TB",
        ["Отмена"] = "Cancel", ["Да"] = "Yes", ["Создать"] = "Create", ["Открыть"] = "Open",
        ["Применить"] = "Apply", ["Сохранить"] = "Save", ["Удалить"] = "Delete",
        ["Продолжить?"] = "Continue?", ["Включить"] = "Enable",

        // MainWindow
        ["Сессия"] = "Session", ["Настройки"] = "Settings", ["Разделить"] = "Split", ["О программе"] = "About",
        ["Выход"] = "Exit", ["Выйти"] = "Quit",
        ["Создать новую сессию"] = "Create a new session", ["Настройки программы"] = "Program settings",
        ["Показать несколько сессий в окне"] = "Show several sessions in the window",
        ["Закрыть приложение"] = "Close the application",
        ["Одна область"] = "One pane", ["Две области"] = "Two panes", ["Четыре области"] = "Four panes",
        ["Выберите вкладку на панели вкладок: она появится в этой области."] =
            "Pick a tab on the tab bar: it will appear in this pane.",
        ["Закрыть программу?"] = "Close the program?",
        ["Закрыть программу? Открытые вкладки ({0}) и их соединения будут закрыты."] =
            "Close the program? Open tabs ({0}) and their connections will be closed.",
        ["Сессии"] = "Sessions", ["Проводник: файлы на сервере"] = "Explorer: files on the server",
        ["Импорт сессий"] = "Import sessions",
        ["Мониторинг сервера: загрузка, память, сеть, диски"] = "Server monitor: load, memory, network, disks",
        ["Свернуть или развернуть панель"] = "Collapse or expand the panel",

        // SessionsList
        ["Подключиться"] = "Connect", ["Новая сессия"] = "New session", ["Новая папка"] = "New folder",
        ["Локальный терминал"] = "Local terminal", ["Изменить"] = "Edit", ["Дублировать"] = "Duplicate",
        [" (копия)"] = " (copy)", ["Переименовать папку"] = "Rename folder", ["Название папки"] = "Folder name",
        ["Удаление"] = "Delete", ["Удалить папку «{0}» вместе со всем содержимым?"] =
            "Delete the folder “{0}” with all its contents?",
        ["Удалить «{0}»?"] = "Delete “{0}”?",
        ["Пароль"] = "Password", ["Пароль для {0}@{1}"] = "Password for {0}@{1}",
        ["Подключение к {0}…"] = "Connecting to {0}…", ["Ошибка: {0}"] = "Error: {0}",
        ["Не удалось сохранить: {0}"] = "Could not save: {0}", ["Неверный мастер-пароль"] = "Wrong master password",

        // WorkspaceControl
        ["Откройте SSH-сессию: здесь появятся файлы сервера."] = "Open an SSH session: the server files will appear here.",

        // ImportDialog
        ["Из MobaXterm (.mxtsessions, .ini)…"] = "From MobaXterm (.mxtsessions, .ini)…",
        ["Из PuTTY (реестр Windows)"] = "From PuTTY (Windows registry)",
        ["Из ~/.ssh/config"] = "From ~/.ssh/config", ["Файл сессий MobaXterm"] = "MobaXterm sessions file",
        ["Сессии MobaXterm"] = "MobaXterm sessions", ["Импорт"] = "Import", ["Импорт завершён"] = "Import finished",
        ["Импорт {0} {1:yyyy-MM-dd HH:mm}"] = "Import {0} {1:yyyy-MM-dd HH:mm}",
        ["Не удалось прочитать файл: {0}"] = "Could not read the file: {0}",
        ["Не удалось прочитать реестр: {0}"] = "Could not read the registry: {0}",
        ["Файл не найден: {0}"] = "File not found: {0}",
        ["Импорт из PuTTY работает только в Windows."] = "Import from PuTTY works on Windows only.",
        ["{0}: сессий для импорта не найдено."] = "{0}: no sessions to import.",
        ["{0}: импортировано сессий — {1}. Они лежат в папке «{2}»."] =
            "{0}: sessions imported — {1}. They are in the folder “{2}”.",
        ["Пароли не импортируются: у MobaXterm и PuTTY они хранятся отдельно и в защищённом виде. Пароль будет запрошен при подключении, либо введите его в свойствах сессии."] =
            "Passwords are not imported: MobaXterm and PuTTY store them separately in protected form. The password will be asked on connect, or enter it in the session properties.",
        ["Пропущено ({0}, неподдерживаемые типы): "] = "Skipped ({0}, unsupported types): ",
        ["тип {0}"] = "type {0}", ["нет хоста"] = "no host",

        // SettingsDialog + Colors
        ["Язык интерфейса"] = "Interface language",
        ["Язык сменится после перезапуска программы."] = "The language will change after the program is restarted.",
        ["Имя"] = "Name", ["Размер"] = "Size", ["Изменён"] = "Modified", ["Владелец"] = "Owner", ["Права"] = "Permissions",
        ["На уровень вверх"] = "Up one level", ["Обновить"] = "Refresh",
        ["Скачать выбранное"] = "Download selected", ["Загрузить файлы на сервер"] = "Upload files to the server",
        ["Загрузить папку на сервер"] = "Upload a folder to the server", ["Создать папку"] = "Create folder",
        ["Переименовать"] = "Rename", ["Изменить права доступа"] = "Change permissions",
        ["Двойной щелчок: на уровень вверх"] = "Double-click: up one level", ["Имя ▲"] = "Name ▲",
        ["Скачать"] = "Download", ["Загрузить файлы сюда…"] = "Upload files here…", ["Изменить права…"] = "Change permissions…",
        ["Следовать за терминалом"] = "Follow the terminal", ["Переходить в тот каталог, где находится шелл"] = "Go to the directory where the shell is",
        ["Протокол передачи файлов"] = "File transfer protocol",
        ["Загрузка…"] = "Loading…", ["{0} элементов"] = "{0} items",
        ["Выберите файлы или папки"] = "Select files or folders", ["Выберите один элемент"] = "Select one item",
        ["Куда сохранить"] = "Save to", ["Скачивание отменено"] = "Download cancelled", ["Скачивание"] = "Download",
        ["Файлы для загрузки"] = "Files to upload", ["Папка для загрузки"] = "Folder to upload",
        ["Загрузка отменена"] = "Upload cancelled", ["Загрузка"] = "Upload",
        ["«{0}» уже существует"] = "“{0}” already exists",
        ["Создание папки"] = "Creating folder", ["Новое имя"] = "New name",
        ["Переименование"] = "Renaming",
        ["Права для «{0}»"] = "Permissions for “{0}”",
        ["Права для выбранных элементов ({0})"] = "Permissions for the selected items ({0})",
        ["Изменение прав"] = "Changing permissions",
        ["выбранные элементы ({0})"] = "the selected items ({0})",
        ["Удаление на сервере"] = "Delete on the server",
        ["Удалить {0}? Это действие нельзя отменить."] = "Delete {0}? This cannot be undone.",
        ["готово"] = "done",
        ["Команда завершилась с кодом {0}"] = "The command exited with code {0}",
        ["Особые права (setuid, setgid, sticky) можно менять только в режиме SCP"] = "Special permissions (setuid, setgid, sticky) can only be changed in SCP mode",
        // PermissionsDialog
        ["Изменение прав доступа"] = "Change permissions", ["Права:"] = "Permissions:", ["Чтение"] = "Read", ["Запись"] = "Write", ["Выполнение"] = "Execute",
        ["Владелец:"] = "Owner:", ["Группа:"] = "Group:", ["Остальные:"] = "Others:", ["Восьмеричный код:"] = "Octal code:",
        ["Код: от одной до четырёх цифр 0–7"] = "Code: one to four digits 0–7",

        ["Протокол"] = "Protocol", ["Хост"] = "Host", ["Порт"] = "Port", ["Логин"] = "Login", ["Вход"] = "Sign-in",
        ["Ключ"] = "Key", ["Файл ключа"] = "Key file", ["Пассфраза ключа"] = "Key passphrase", ["Приватный ключ"] = "Private key",
        ["Укажите хост"] = "Enter the host", ["Порт: число от 1 до 65535"] = "Port: a number from 1 to 65535", ["Укажите файл ключа"] = "Choose the key file",
        ["Включить подсветку кода в vim и nano на этом сервере"] = "Enable code highlighting in vim and nano on this server",
        ["Подсветка в редакторах"] = "Highlighting in editors",
        ["Не удалось проверить сервер: {0}"] = "Could not check the server: {0}",
        ["На сервере {0} будут изменены файлы настроек редакторов."] = "Editor settings files will be changed on the server {0}.",
        ["Готово. Подсветка заработает при следующем запуске редактора."] = "Done. Highlighting will work the next time the editor starts.",
        ["Не удалось записать настройки: {0}"] = "Could not write the settings: {0}",
        ["• vim: не установлен."] = "• vim: not installed.",
        ["• vim: собран без поддержки синтаксиса (нужен полноценный пакет vim, а не vim-tiny)."] = "• vim: built without syntax support (a full vim package is needed, not vim-tiny).",
        ["• vim: подсветка уже включена в его настройках."] = "• vim: highlighting is already enabled in its settings.",
        ["• vim: подсветка выключена. В ~/.vimrc будут добавлены строки:"] = "• vim: highlighting is off. These lines will be added to ~/.vimrc:",
        ["• nano: не установлен."] = "• nano: not installed.",
        ["• nano: на сервере нет файлов с правилами подсветки (*.nanorc)."] = "• nano: the server has no highlighting rule files (*.nanorc).",
        ["• nano: подсветка уже включена в его настройках."] = "• nano: highlighting is already enabled in its settings.",
        ["• nano: подсветка выключена. В ~/.nanorc будет добавлена строка:"] = "• nano: highlighting is off. This line will be added to ~/.nanorc:",
        ["Строки только дописываются в конец файла (если файла нет, он создаётся). Если файл уже был, рядом остаётся его копия с суффиксом .sshka-bak. Отменить можно, удалив добавленные строки с пометкой «Added by SshKa»."] =
            "Lines are only appended to the end of the file (the file is created if missing). If the file existed, a copy with the .sshka-bak suffix is kept next to it. To undo, delete the added lines marked “Added by SshKa”.",
        ["Пустое выражение"] = "Empty expression", ["Некорректное регулярное выражение: "] = "Invalid regular expression: ",
        ["Цвет нужно задать как #RRGGBB"] = "The colour must be given as #RRGGBB", [" (выкл.)"] = " (off)",

        ["Ссылки"] = "Links", ["Ошибки"] = "Errors", ["Предупреждения"] = "Warnings", ["Успех"] = "Success",
        ["IPv4-адреса"] = "IPv4 addresses", ["Дата и время"] = "Date and time", ["Уровни логов"] = "Log levels",
        ["Включено"] = "Enabled", ["Жирный"] = "Bold", ["Подчёркнутый"] = "Underlined", ["Без учёта регистра"] = "Ignore case",
        ["Раскрашивать код в редакторах (vim, nano…), если сам редактор этого не делает"] =
            "Colour code in editors (vim, nano…) when the editor does not do it itself",

        ["Добавить правило"] = "Add rule", ["Удалить правило"] = "Delete rule", ["Выше (важнее при пересечении)"] = "Up (wins when rules overlap)",
        ["Ниже"] = "Down", ["Название"] = "Name", ["Регулярное выражение (.NET)"] = "Regular expression (.NET)",
        ["Цвет текста (#RRGGBB)"] = "Text colour (#RRGGBB)",
        ["Если правила пересекаются, действует то, что выше в списке. Текст, который сервер уже раскрасил сам, и полноэкранные программы (vim, htop) не подсвечиваются."] =
            "If rules overlap, the one higher in the list wins. Text the server has already coloured and full-screen programs (vim, htop) are not highlighted.",

        ["Сбросить по умолчанию"] = "Reset to defaults", ["Новое правило"] = "New rule",
        ["\\bслово\\b"] = "\\bword\\b",

        // SettingsPage tabs and fields
        ["Общие"] = "General", ["Терминал"] = "Terminal", ["Подсветка"] = "Highlighting",
        ["Жирное начертание (иначе «жирный» от сервера показывается яркими цветами)"] =
            "Bold font (otherwise the server's “bold” is shown with bright colours)",
        ["Копировать выделенный в терминале текст в буфер обмена"] = "Copy text selected in the terminal to the clipboard",
        ["Подсвечивать вывод по правилам"] = "Highlight output by rules",
        ["Шрифт терминала (список через запятую, берётся первый установленный)"] =
            "Terminal font (comma-separated list, the first installed one is used)",
        ["Размер шрифта"] = "Font size", ["Версия"] = "Version", ["Бесплатный клиент SSH и Telnet."] = "A free SSH and Telnet client.",

        // Host key prompt
        ["Ключ сервера изменился!"] = "Server key has changed!",
        ["Новый сервер"] = "New server",
        ["Принять новый ключ"] = "Accept the new key",
        ["Доверять и подключиться"] = "Trust and connect",
        ["ВНИМАНИЕ: ключ сервера {0}:{1} не совпадает с запомненным. "] =
            "WARNING: the key of the server {0}:{1} does not match the remembered one. ",
        ["Это может быть переустановка сервера, а может быть подмена (атака «человек посередине»). Если сервер вы не переустанавливали, не подключайтесь."] =
            "The server may have been reinstalled, or it may be a substitution (a man-in-the-middle attack). If you did not reinstall the server, do not connect.",
        ["Запомненный отпечаток:"] = "Remembered fingerprint:", ["Полученный сейчас ({0}):"] = "Received now ({0}):",
        ["Сервер {0}:{1} раньше не встречался. Проверьте отпечаток ключа ({2}), "] =
            "The server {0}:{1} has not been seen before. Check the key fingerprint ({2}), ",
        ["если есть возможность сверить его с сервером."] = "if you can compare it with the server.",

        // Download / upload name conflicts
        ["Папка «{0}» уже существует.\nФайлы с одинаковыми именами внутри будут заменены."] =
            "The folder “{0}” already exists.\nFiles with the same names inside will be replaced.",
        ["Файл «{0}» уже существует. Заменить его?"] = "The file “{0}” already exists. Replace it?",
        ["Совпадение имён"] = "Name conflict",
        ["Объединить"] = "Merge", ["Заменить"] = "Replace", ["Пропустить"] = "Skip",
        ["Заменить все"] = "Replace all", ["Пропустить все"] = "Skip all",

        // Master password setup / unlock
        ["Создание хранилища"] = "Create the vault", ["Мастер-пароль"] = "Master password",
        ["Придумайте мастер-пароль. Им шифруются все сессии и пароли.\nВосстановить его нельзя."] =
            "Choose a master password. It encrypts all sessions and passwords.\nIt cannot be recovered.",
        ["Введите мастер-пароль"] = "Enter the master password",
        ["Повторите пароль"] = "Repeat the password",
        ["Минимум 8 символов"] = "At least 8 characters",
        ["Пароли не совпадают"] = "Passwords do not match",
        ["Введите пароль"] = "Enter the password",
        ["Проверка…"] = "Checking…",
        ["{0} д. {1} ч."] = "{0} d {1} h",
        ["{0} ч. {1} мин."] = "{0} h {1} min",
    };
}
