using System;
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using WindowsApplication1;
using Xunit;

public class MainTests : IDisposable
{
    readonly Main main = new Main();
    readonly List<string> messages = new List<string>();

    public MainTests()
    {
        main.Show();
    }

    public void Dispose()
    {
        main.Dispose();
    }

    T Get<T>(string name)
    {
        return (T)typeof(Main).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
    }

    // Runs act while a timer notes the text of each modal window that opens and answers it.
    void Answering(DialogResult answer, Action act)
    {
        var timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            foreach (Form f in new List<Form>(GetOpenForms()))
            {
                if (!f.Modal) continue;
                var text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                messages.Add(text == null ? f.Text : (string)text.GetValue(f));
                f.DialogResult = answer;
            }
        };
        timer.Start();
        try { act(); } finally { timer.Dispose(); }
    }

    static IEnumerable<Form> GetOpenForms()
    {
        foreach (Form f in Application.OpenForms) yield return f;
    }

    void Fill(string blogId, string seesaa)
    {
        Get<TextBox>("txtBlogId").Text = blogId;
        Get<TextBox>("txtSeesaaURL").Text = seesaa;
    }

    [Fact]
    public void EntryFieldsBuildHomeUrlAndEnableFetch()
    {
        var fetch = Get<Button>("button1");
        Fill("abc", "");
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
        Fill("abc", "mine");
        Assert.Throws<WebException>(() => FetchRange(1, 100));
        Assert.DoesNotContain(messages, m => m.Contains("ページまで"));
    }
}
