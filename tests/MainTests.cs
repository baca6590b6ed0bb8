/*
 * Drives the Main form in-process under xUnit: each test gets a fresh, shown Main, reaches its
 * private controls by reflection, types into them and clicks its buttons. A WinForms timer answers
 * the modal windows a click opens, message boxes and Preview alike, because the click would
 * otherwise block until they close. It also records each message box's text in messages. Images
 * are saved into a per-test temporary folder that Dispose deletes, and Backup reads the exported
 * file back for assertions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using WindowsApplication1;
using Xunit;

public class MainTests : IDisposable
{
    readonly Main main = new Main();
    readonly List<string> messages = new List<string>();
    /// <summary>
    /// A unique path that is not created here, so a fetch into it asks whether to create it;
    /// Dispose removes it only if it exists.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

    public MainTests()
    {
        main.Show();
    }

    public void Dispose()
    {
        main.Dispose();
        if (Directory.Exists(dir)) Directory.Delete(dir, true);
    }

    T Get<T>(string name)
    {
        // Reads a private instance field of Main by name; a wrong name makes GetField return null
        // so the call throws NullReferenceException, and a wrong T throws InvalidCastException.
        return (T)typeof(Main).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
    }

    // Runs act while a timer hands each modal window that opens to answer.
    static void WhileModal(Action<Form> answer, Action act)
    {
        // A Forms timer ticks on this thread's message loop, which a modal dialog keeps pumping
        // while act is blocked inside ShowDialog, so a tick can answer that dialog.
        var timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            // OpenForms is copied first because answering closes forms and would change the
            // collection during the loop.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (f.Modal) answer(f);
            }
        };
        timer.Start();
        try { act(); } finally { timer.Dispose(); }
    }

    // Notes the text of each message box that opens and answers it.
    void Answering(DialogResult answer, Action act)
    {
        WhileModal(f =>
        {
            var text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            messages.Add(text == null ? f.Text : (string)text.GetValue(f));
            // Setting DialogResult on a modal form closes it and makes ShowDialog return that
            // value to the code under test.
            f.DialogResult = answer;
        }, act);
    }

    void Fill(string blogId, string seesaa)
    {
        Get<TextBox>("txtBlogId").Text = blogId;
        Get<TextBox>("txtSeesaaURL").Text = seesaa;
    }

    [Fact]
    public void EntryFieldsBuildHomeUrlAndEnableFetch()
    {
        // button1 is the fetch button; it is enabled only when both the blog id and the Seesaa
        // name hold non-blank text, as the whitespace cases show.
        var fetch = Get<Button>("button1");
        Fill("abc", "");
        // The home URL is a fixed prefix followed by the blog id and a slash, so the id abc gives
        // a URL ending in /myblog/abc/.
        Assert.Equal("http://www.doblog.com/weblog/myblog/abc/", Get<TextBox>("txtHomeUrl").Text);
        Assert.False(fetch.Enabled);
        Fill("abc", "  ");
        Assert.False(fetch.Enabled);
        Fill("abc", "mine");
        Assert.True(fetch.Enabled);
        Fill(" ", "mine");
        Assert.False(fetch.Enabled);

        Get<CheckBox>("chkPage").Checked = false;
        Assert.False(Get<NumericUpDown>("numStart").Enabled);
        Assert.False(Get<NumericUpDown>("numEnd").Enabled);
    }

    void FetchRange(int start, int end)
    {
        Get<NumericUpDown>("numStart").Value = start;
        Get<NumericUpDown>("numEnd").Value = end;
        Answering(DialogResult.Cancel, () => Get<Button>("button1").PerformClick());
    }

    /// <summary>
    /// A start after the end, and an end above 100, each give exactly one message with the expected
    /// text and leave the list empty, so nothing is fetched.
    /// </summary>
    [Theory]
    [InlineData(3, 2, "開始ページ≦終了ページ")]
    [InlineData(1, 101, "１００ページまで")]
    public void PageRangeErrorFetchesNothing(int start, int end, string error)
    {
        Fill("abc", "mine");
        FetchRange(start, end);
        Assert.Single(messages);
        Assert.Contains(error, messages[0]);
        Assert.Empty(Get<ListBox>("lstBlogList").Items);
    }

    [Fact]
    public void HundredPagesPassTheRangeCheck()
    {
        Fill("myblog1", "mine");
        Get<CheckBox>("chkGetImage").Checked = false;
        // With images off and an existing folder no question is asked, so messages stays empty;
        // all five entries are listed although the range allows up to 100 pages.
        Get<TextBox>("txtTempDir").Text = Path.GetTempPath();
        FetchRange(1, 100);
        Assert.Empty(messages);
        Assert.Equal(5, Get<ListBox>("lstBlogList").Items.Count);
    }

    // The fetch runs against the DoBlog stand-in (stubs/doblog.py), which the test command starts
    // and points the program at through http_proxy.
    // Fetches a blog of stubs/doblog.json with the page range off and both options on into an
    // image folder typed with or without its trailing backslash; answers OK to the question
    // whether to create the missing folder.
    void Fetch(string blogId = "myblog1", string separator = @"\")
    {
        Fill(blogId, "mine");
        Get<CheckBox>("chkPage").Checked = false;
        Get<TextBox>("txtTempDir").Text = dir + separator;
        Answering(DialogResult.OK, () => Get<Button>("button1").PerformClick());
    }

    string Backup()
    {
        var file = Path.Combine(dir, "backup.log");
        // gobackup is public and writes the export to file, reporting completion in a last message
        // box that is answered OK.
        Answering(DialogResult.OK, () => main.gobackup(file));
        Assert.Equal("完了しました！", messages[messages.Count - 1]);
        // Lines end in CRLF or, where WriteLine writes them under Mono, in LF alone.
        return File.ReadAllText(file, Encoding.GetEncoding("Shift_JIS")).Replace("\r\n", "\n");
    }

    static string Section(string backup, string title)
    {
        // Sections are split on the separator line; Single throws unless exactly one section has a
        // TITLE line equal to title, so a duplicate title fails the test.
        return backup.Split(new[] { "--------\n" }, StringSplitOptions.None).Single(x => x.Contains("TITLE: " + title + "\n"));
    }

    [Fact]
    public void FetchCreatesTheImageFolderListsEntriesAndSavesImages()
    {
        Fetch();
        Assert.Single(messages);
        Assert.Contains("作成しますか", messages[0]);
        // List items read date:key:title, and saved images are named yyyyMMdd_key_n, one per image
        // of an entry, so only entries 1003 and 1005 have pictures.
        Assert.Equal(new[] { "06/05/01:1001:ブログを始めました", "06/05/12:1002:雨の日", "06/05/15:1003:お昼ごはん",
            "06/05/18:1004:朝の電車", "06/05/20:1005:五月の終わり" }, Get<ListBox>("lstBlogList").Items.Cast<string>());
        Assert.Equal(new[] { "20060515_1003_1.jpg", "20060520_1005_1.jpg", "20060520_1005_2.jpg" },
            Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(x => x));
    }

    // Double-clicks the entry, then edits its body in Preview and closes it with 変更 or without.
    string OpenPreview(string item, string edit, bool apply)
    {
        var list = Get<ListBox>("lstBlogList");
        list.ClearSelected();
        list.SelectedItem = item;
        string shown = null;
        WhileModal(f =>
        {
            var preview = (Preview)f;
            shown = preview.txtKey.Text + "|" + preview.txtHtml.Text;
            preview.txtHtml.Text = edit;
            if (apply) preview.Controls.OfType<Button>().Single(b => b.Text == "変更").PerformClick();
            else preview.Close();
        }, () => typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(list, new object[] { EventArgs.Empty }));
        return shown;
    }

    [Fact]
    public void PreviewShowsTheEntryAndOnlyAnAppliedEditReachesTheBackup()
    {
        Fetch();
        var shown = OpenPreview("06/05/20:1005:五月の終わり", "書き直した本文", true);
        // The shown body starts with img tags for the two saved images of entry 1005, their paths
        // made of the folder, a backslash and the file name.
        Assert.StartsWith("1005|<img src='" + dir + @"\20060520_1005_1.jpg'><img src='" + dir + @"\20060520_1005_2.jpg'>", shown);
        Assert.Contains("#####blog-image-data-area No-2\r\n", shown);
        Assert.Contains("公園で写真を撮りました。<BR />", shown);
        Assert.StartsWith("1004|", OpenPreview("06/05/18:1004:朝の電車", "捨てる本文", false));

        var backup = Backup();
        Assert.Contains("BODY:\n書き直した本文\n", Section(backup, "五月の終わり"));
        Assert.DoesNotContain("捨てる本文", backup);
        Assert.Contains("朝早く出かけました。", Section(backup, "朝の電車"));
    }

    [Fact]
    public void FetchOfABlogWithNoEntriesListsNothing()
    {
        Fetch("empty1");
        Assert.Empty(Get<ListBox>("lstBlogList").Items);
    }

    [Theory]
    [InlineData(@"\")]
    [InlineData("")]
    public void BackupWritesEntriesWithSeesaaImageLinksAndAllComments(string separator)
    {
        Fetch("myblog1", separator);
        var backup = Backup();
        Assert.Equal(5, Regex.Matches(backup, "^TITLE: ", RegexOptions.Multiline).Count);

        var entry = Section(backup, "五月の終わり");
        Assert.Contains("CATEGORY: 日記\nDATE: 05/20/2006 21:15:00\n", entry);
        // Each image becomes a link to its Seesaa image URL around a right-aligned thumbnail2
        // image, and the image-area marker is removed from the body.
        Assert.Contains("<a href=\"http://mine.seesaa.net/image/20060520_1005_2.jpg\" target=\"_blank\">"
            + "<img src=\"http://mine.seesaa.net/image/20060520_1005_2-thumbnail2.jpg\" align=\"right\" alt=\"\" /></a>", entry);
        Assert.DoesNotContain("#####blog-image-data-area", entry);
        // All four comments of the entry are exported, each with AUTHOR, EMAIL, IP, URL and DATE
        // lines; missing fields stay empty and a multi-line comment keeps its line breaks.
        Assert.Equal(4, Regex.Matches(entry, "COMMENT:").Count);
        Assert.Contains("COMMENT:\nAUTHOR: たろう\nEMAIL: taro@example.com\nIP: \nURL: http://taro.example.com/\n"
            + "DATE: 05/20/2006 22:00:00\nきれいですね。\n", entry);
        Assert.Contains("COMMENT:\nAUTHOR: はなこ\nEMAIL: \nIP: \nURL: \nDATE: 05/21/2006 07:30:00\n"
            + "池がいいです。\nまた行きたい。\n", entry);
        Assert.Contains("AUTHOR: 管理人\nEMAIL: \nIP: \nURL: http://myblog.example.com/\nDATE: 05/21/2006 20:45:00", entry);

        Assert.DoesNotContain("COMMENT:", Section(backup, "朝の電車"));
        // This entry shows no comment link; the entry before it had comments.
        Assert.DoesNotContain("COMMENT:", Section(backup, "雨の日"));
    }

    [Fact]
    public void CommentsOfAShiftJisBlogReachTheBackup()
    {
        // The comment text of a Shift_JIS blog must reach the backup unchanged.
        Fetch("myblog2");
        Assert.Contains("COMMENT:\nAUTHOR: たろう\nEMAIL: \nIP: \nURL: \nDATE: 06/01/2006 20:00:00\n雨ですね。\n", Backup());
    }
}
