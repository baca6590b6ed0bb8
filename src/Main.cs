/*
 * Downloads a blog's listing pages, reads each entry out of the HTML line by line, can also save
 * the entry's images and fetch its comment pages, and then writes all entries to one text export
 * file. button1_Click fills two Hashtables keyed by the entry's anchor number. arBlogList holds a
 * six-slot string array per entry, and arImageList holds the local paths of that entry's images.
 * The list box shows those entries, and a double-click opens the shared Preview form with the
 * entry's images and body. subChangeItem writes an edited body back into the same array, and
 * gobackup reads both tables, turns the image markers in each body into links and writes the file
 * in Shift_JIS.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.IO;

namespace WindowsApplication1
{
    /// <summary>
    /// State is filled in order, so button1_Click must finish before btnBackup_Click or a list
    /// double-click has data to work on. That is why btnBackup starts disabled and is enabled only
    /// at the end of a completed fetch. For the same reason, button1 stays disabled until both
    /// txtBlogId and txtSeesaaURL hold non-blank text.
    /// </summary>
    public class Main : System.Windows.Forms.Form
    {
        /// <summary>
        /// デフォルトの画像ダウンロード先
        /// </summary>
        public string sTempDir = "";

        /// <summary>
        /// Maps each entry key, the digits of its anchor name such as 123, to a string[6]. The
        /// slots are: 0 date and time, 1 title, 2 body with image markers, 3 the value written as
        /// AUTHOR, 4 category, 5 comment records. The arrays are held by reference, so later writes
        /// to them are what gobackup reads.
        /// </summary>
        private Hashtable arBlogList;
        /// <summary>
        /// Maps the same keys to an ArrayList of the full local paths of the entry's saved images,
        /// in numbering order, so the Nth path belongs to marker No-N.
        /// </summary>
        private Hashtable arImageList;
        /// <summary>
        /// One Preview form is created with Main and reused for every double-click, which is why
        /// its text box is cleared before each use.
        /// </summary>
        private Preview fm2 = new Preview();

        public Main()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ブログのリストを取得するメソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button1_Click(object sender, EventArgs e)
        {
            //情報取得中
            sLabel1.Text = "情報を取得中です";
            // Pumps pending window messages so the new status text is painted before the blocking
            // downloads start; each later status update does the same. The handler then fetches
            // pages into arPages, decodes and scans them, and finally refills the list box.
            Application.DoEvents();
            // Kept disabled for the whole run so a click handled inside DoEvents cannot start a
            // second fetch. Every early return sets it back to true.
            button1.Enabled = false;


            //rssを取得する
            WebClient client = new WebClient();
            byte[] b;

            // Both tables are replaced on every run, so a new fetch drops the earlier entries
            // together with any body edited through subChangeItem.
            arBlogList = new Hashtable();
            arImageList = new Hashtable();
            // Holds the raw bytes of each accepted listing page. They are decoded only after the
            // charset has been read from the first one.
            ArrayList arPages = new ArrayList();
            // Environment variables in the box are expanded, so the default %TEMP%\DobBack\
            // becomes a folder under the user's temp directory.
            sTempDir = Environment.ExpandEnvironmentVariables(txtTempDir.Text);


            //取得するページの範囲
            int nPage = 1;
            int nStartPage = 1;
            if (chkPage.Checked == true)
            {
                // The designer limits numStart and numEnd to 1 through 200, so the checks below
                // only have to catch a range that is too long or reversed.
                nStartPage = (int)numStart.Value;
                nPage = (int)numEnd.Value;
                // The range holds (nPage - nStartPage + 1) pages, so at most 100 are allowed: for
                // example 1 to 100 passes, while 1 to 101 shows the error.
                if ((nPage - nStartPage) >= 100)
                {

                    System.Windows.Forms.MessageBox.Show("１００ページまでにしてください。"
                        , "エラー"
                        , System.Windows.Forms.MessageBoxButtons.OK
                        , System.Windows.Forms.MessageBoxIcon.Error);
                    button1.Enabled = true;
                    return;
                }
                if ((nPage - nStartPage) < 0)
                {
                    System.Windows.Forms.MessageBox.Show("開始ページ≦終了ページで入力してください。"
                    , "エラー"
                    , System.Windows.Forms.MessageBoxButtons.OK
                    , System.Windows.Forms.MessageBoxIcon.Error);
                    button1.Enabled = true;
                    return;
                }
            }
            else
            {
                // Without a range, the fetch starts at page 1 and tries up to 100 pages, stopping
                // earlier when a page repeats.
                nStartPage = 1;
                nPage = 100;
            }

            int p = nStartPage;
            // newkey holds the last anchor key found on the current page and oldkey the one from
            // the page before; comparing the two detects the end of the blog.
            string oldkey = "";
            string newkey = "";

            //ディレクトリがなければ作成する
            if (System.IO.Directory.Exists(sTempDir) == false)
            {
                // On Cancel nothing is created and the run continues with the folder absent.
                if (System.Windows.Forms.MessageBox.Show("ディレクトリ" + sTempDir + "が見つかりません。作成しますか？", "確認", System.Windows.Forms.MessageBoxButtons.OKCancel)
                    == System.Windows.Forms.DialogResult.OK)
                {

                    try
                    {
                        System.IO.Directory.CreateDirectory(sTempDir);
                    }
                    catch (System.Exception e1)
                    {
                        System.Windows.Forms.MessageBox.Show("ディレクトリを作成できませんでした"
                        , "エラー"
                        , System.Windows.Forms.MessageBoxButtons.OK
                        , System.Windows.Forms.MessageBoxIcon.Error);
                        sLabel1.Text = "ディレクトリを作成できませんでした";
                        button1.Enabled = true;
                        return;
                    }
                }
            }

            for (p = nStartPage; p <= nPage; p++)
            {
                // Each pass requests the home URL with a pageNo query, for example pageNo=3 for
                // the third page.
                string s = txtHomeUrl.Text + "?pageNo=" + p;
                b = client.DownloadData(s);
                sLabel1.Text = "ページ " + p + "を取得中です";
                Application.DoEvents(); 

                // Fetching stops when a page's bytes equal those of the page stored last. arPages
                // is never empty here, because the first fetched page is always stored below.
                if (p > nStartPage)
                {
                    if (((byte[])arPages[arPages.Count - 1]).SequenceEqual(b))
                    {
                        break;
                    }
                }

                //１ページ毎にチェック
                Regex r = new Regex("a name=[\"]*[0-9]+[\" >]+");
                // The page is decoded as UTF-8 here only to find the digit anchors, before the
                // real charset is known.
                Match rm = r.Match(Encoding.UTF8.GetString(b));
                //キー値でチェック
                while (rm.Success)
                {
                    // Only the last anchor on the page survives the loop. The key is normalised by
                    // stripping the attribute text, quotes, spaces and '>', so a name="123" >
                    // gives 123.
                    newkey = rm.Value.Replace("a name=", "").Replace("\"", "").Replace(" ", "").Replace("'", "").Replace(">", "").Replace("_", "-").ToUpper();
                    rm = rm.NextMatch();
                }
                // If a page ends with the same entry as the page before it, no new entries can
                // follow, so fetching stops and that page is not stored. A page with no anchors
                // leaves newkey unchanged, so it also counts as a repeat, except as the first page:
                // that one is always stored, and a blog without entries gives an empty list.
                if (oldkey == newkey && arPages.Count > 0)
                {
                    break;
                }
                oldkey = newkey;

                arPages.Add(b);
            }

            //情報を取得できたらメッセージを
            sLabel1.Text = "情報を取得できました。解析を行います";
            Application.DoEvents();

            //取得したページからブログの情報を取得する
            //文字コードを判定する
            string enc = "";
            // The charset is read only from the first stored page, and that one encoding is used
            // to decode every page and every comment page. This needs arPages to hold at least one
            // page.
            Regex hr = new Regex("charset=[\"']*[a-zA-Z-_0-9]+['\"> ]");
            // When no charset is found, the match value is empty, enc becomes empty and the system
            // default encoding is used.
            Match hrm = hr.Match(Encoding.UTF8.GetString((byte[])arPages[0]));
            // The charset name is normalised the same way as the keys, so charset=Shift_JIS"
            // becomes SHIFT-JIS, which selects code page 932 below.
            enc = hrm.Value.Replace("charset=", "").Replace("\"", "").Replace(" ", "").Replace("'", "").Replace(">", "").Replace("_", "-").ToUpper();
            Encoding EncRss;

            if (enc == "UTF-8")
            {
                EncRss = System.Text.Encoding.UTF8;
            }
            else if (enc == "SHIFT-JIS")
            {
                EncRss = System.Text.Encoding.GetEncoding(932);
            }
            else
            {
                EncRss = System.Text.Encoding.Default;
            }


            // Pages are split on LF only and scanned one line at a time.
            char[] nlArray = {'\n'};

            // These flags turn the scan into a line-based state machine. Each one turns on at a
            // marker class name and off at a later line containing /div or the end-of-body marker,
            // and the lines in between are read for that part of the entry. The flags, month and
            // key keep their values across page boundaries, so an entry split between two pages
            // carries on into the next page.
            bool IsBlog = false;
            bool IsBody = false;
            bool IsDate = false;
            bool IsImage = false;
            bool IsTB = false;

            string month = "";
            string key = "";
            string time = "";
            string title = "";
            string comments = "";

            // Image number within the current entry. It restarts at 1 for each entry and appears
            // in both the file name and the body marker.
            int imgCnt = 0;

            ArrayList arImage = new ArrayList();
            // Holds the previous body line; body text is appended one line late from here.
            string oldstr = "";
            // The slots follow the layout described on arBlogList. A fresh array is allocated at
            // each entry start, so entries stored earlier are not overwritten.
            string[] contents = new string[6];

            for (int cnt = 0; cnt < arPages.Count; cnt++)
                {
                    string[] arStr = EncRss.GetString((byte[])arPages[cnt]).Split(nlArray);

                    foreach (string str in arStr)
                    {

                        //ブログの開始
                        if (System.Text.RegularExpressions.Regex.IsMatch(str, "blog-title-title"))
                        {
                            // The tables hold references to these objects, so a new array and
                            // image list per entry is what keeps earlier stored entries intact.
                            // All six slots start as empty strings, so slots that are never filled
                            // are written out as empty text.
                            contents = new string[6];
                            IsBlog = true;
                            contents[0] = "";
                            contents[1] = "";
                            contents[2] = "";
                            contents[3] = "";
                            contents[4] = "";
                            contents[5] = "";
                            imgCnt = 1;
                            oldstr = "";
                            arImage = new ArrayList();
                        }


                        if (IsBlog == true)
                        {
                            //ブログのキー値
                            if (System.Text.RegularExpressions.Regex.IsMatch(str, "a name"))
                            {
                                // Key and title come from the same anchor line. For <a
                                // name="123">Title</a>, the key is 123, and the greedy >.*< match
                                // from the first '>' to the last '<' gives Title.
                                key = Regex.Match(str, "a name=[\"]*[0-9]+[\" >]+").Value.Replace("a name=", "").Replace("\"", "").Replace(" ", "").Replace("'", "").Replace(">", "").Replace("_", "-").ToUpper();
                                title = Regex.Match(str, ">.*<").Value.Replace(">", "").Replace("<", "");
                                sLabel1.Text = "<a name=" + key + " >のブログを解析中です";
                                Application.DoEvents();
                                contents[1] = title;
                            }

                            //ブログの終了
                            if (System.Text.RegularExpressions.Regex.IsMatch(str, "/div"))
                            {
                                // The first line with /div after the entry start ends the anchor
                                // search, so only the anchor inside the title block becomes the
                                // key.
                                IsBlog = false;
                            }
                      
                        }

                        //ブログの時刻
                        if (System.Text.RegularExpressions.Regex.IsMatch(str, "blog-title-time"))
                        {
                            IsDate = true;
                        }

                        if (IsDate == true)
                        {

                            // Inside the time block, a line with any digit or colon sets the time
                            // from its first run of them, joined to the month from the last
                            // blog-date line. Month 2006/05 and 12:34 give 2006/05 12:34, and a
                            // later digit line in the same block overwrites it.
                            if (System.Text.RegularExpressions.Regex.IsMatch(str, "[0-9:]+"))
                            {
                                time = month + " " + Regex.Match(str, "[0-9:]+");
                                contents[0] = time;
                            }
                            else
                            {
                                // A bracketed line without digits is taken as the category, so
                                // [Diary] gives Diary.
                                if (System.Text.RegularExpressions.Regex.IsMatch(str, "[[]"))
                                {
                                    contents[4] = str.Replace("[", "").Replace("]", "").Trim();
                                }

                            }

                            if (System.Text.RegularExpressions.Regex.IsMatch(str, "/div"))
                            {
                                IsDate = false;
                            }
                        }

                        //イメージファイルのダウンロード

                        if (chkGetImage.Checked == true)
                        {
                            // Image blocks are read only when chkGetImage is checked. Otherwise no
                            // markers or files are made and the entry's image list stays empty.
                            if (System.Text.RegularExpressions.Regex.IsMatch(str, "blog-image"))
                            {
                                IsImage = true;
                            }

                            if (IsImage == true)
                            {

                                if (System.Text.RegularExpressions.Regex.IsMatch(str, "javascript:MM_open"))
                                {
                                    //クリックしたときのイメージファイルのURL
                                    string url;
                                    // The full-size image URL is the text between the first and
                                    // last single quote of the popup link line.
                                    url = Regex.Match(str, "'.*'").Value.Replace("'", "");

                                    //保存するファイルの名前をきめる

                                    string localFile = "";
                                    // The separator is added only when sTempDir does not already
                                    // end with a backslash, which needs sTempDir to be non-empty.
                                    // With month 2006/05, key 123 and the second image, the file
                                    // is 200605_123_2.jpg.
                                    if (sTempDir.Substring(sTempDir.Length - 1, 1) == @"\")
                                    {
                                        localFile = sTempDir + month.Replace("/", "") + "_" + key + "_" + imgCnt + ".jpg";
                                    }
                                    else
                                    {
                                        localFile = sTempDir + @"\" + month.Replace("/", "") + "_" + key + "_" + imgCnt + ".jpg";
                                    }

                                    //記事のボディ部分の最後にキー値を入れる
                                    contents[2] += "#####blog-image-data-area No-" + imgCnt + "\r\n";
                                    // The counter is incremented after the marker is written, so
                                    // one image's marker and file name share the same number;
                                    // gobackup later replaces No-N with the link to that file.
                                    imgCnt++;

                                    // A failed download ends the whole run. The message names the
                                    // page number, entry title and month, the tables keep only the
                                    // entries stored so far, and the list box is left unchanged.
                                    try
                                    {
                                        client.DownloadFile(url, localFile);
                                    }
                                    catch (System.Exception err)
                                    {
                                        string er = "[エラー情報]\r\n\r\n";
                                        er += "エラー発生ページ:" + (nStartPage + cnt) + "\r\n";
                                        er += "エラー発生記事タイトル:" + title + "\r\n";
                                        er += "エラー発生記事日時:" + month + "\r\n";
                                        er += "エラー内容:" + err.Message + "\r\n";
                                        System.Windows.Forms.MessageBox.Show(er
                                        , "イメージファイル取得エラー"
                                        , System.Windows.Forms.MessageBoxButtons.OK
                                        , System.Windows.Forms.MessageBoxIcon.Error);
                                        button1.Enabled = true;
                                        return;
                                    }
                                    // Only files that downloaded are recorded, in marker order.
                                    arImage.Add(localFile);
                                }
                                if (System.Text.RegularExpressions.Regex.IsMatch(str, "/div"))
                                {
                                    IsImage = false;
                                }
                            }
                        }
          
                        //ブログの本文
                        if (System.Text.RegularExpressions.Regex.IsMatch(str, "blog-text-text"))
                        {
                            IsBody = true;
                        }

                        if (IsBody == true)
                        {

                            // The line containing clear : both ; closes the body and is not
                            // appended itself.
                            if (System.Text.RegularExpressions.Regex.IsMatch(str, "clear : both ;"))
                            {
                                IsBody = false;
                            }
                            else
                            {
                                //sub要素があったら削除する
                                oldstr = System.Text.RegularExpressions.Regex.Replace(oldstr, "<sub.*</sub>", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                                //<br>要素を変換
                                oldstr = oldstr.Replace("<BR>", "<BR />");
                                contents[2] += oldstr.Replace("\t", "") + System.Environment.NewLine;



                            }
                            // The current line is held back and appended on the next pass. The
                            // body therefore starts with an empty line for the empty oldstr,
                            // followed by the blog-text-text line. The line still held when the
                            // closing line arrives is never appended.
                            oldstr = str;
                        }

                        //コメントを取得する
                        if (chkGetComment.Checked == true)
                        {
                            if (System.Text.RegularExpressions.Regex.IsMatch(str, "blog-trackback"))
                            {
                                IsTB = true;
                                // A block without a comment link keeps no comments of the entry
                                // before it.
                                comments = "";
                            }

                            if (IsTB == true)
                            {
                                string line = "-----";
                                // A zero comment count clears slot 5 and leaves the block at once,
                                // so no comment pages are fetched.
                                if (System.Text.RegularExpressions.Regex.IsMatch(str, @"コメントを見る・書く\(0\)"))
                                {
                                    contents[5] = "";
                                    IsTB = false;
                                }
                                else if (System.Text.RegularExpressions.Regex.IsMatch(str, @"onClick=""MM_openBrWindowTask"))
                                {

                                    //コメントページのURL
                                    string CommentURL;
                                    // The comment page path is the first quoted argument of the
                                    // popup call, the one just before ,'Comment', with its quotes
                                    // removed.
                                    CommentURL = Regex.Match(str, @"'.*commentView.*','Comment").Value.Replace(",'Comment", "").Replace("'", "");
                                    string OldCount = "";
                                    string NewCount = "";

                                    //コメントの開始ページから全部ページを取得
                                    //初回は必ずコメントを表示するので最低でも１回は実行される
                                    string CommentPage = "";
                                    byte[] CommentStream;
                                    int cPage = 1;

                                    ArrayList arCommentStream = new ArrayList();
                                    // cPage runs from 1 to at most 199.
                                    while (cPage < 200)
                                    {
                                        //最大200ページまで
                                        //とにかく暴走防止
                                        //ページを取得してくる

                                        CommentPage = CommentURL.Substring(0, CommentURL.Length - 1) + cPage;
                                        // Each request rebuilds the path from CommentURL by
                                        // dropping its final character and appending cPage, so
                                        // page 12 ends in 12. The relative path is then joined to
                                        // the fixed blog host.
                                        CommentStream = client.DownloadData("http://www.doblog.com" + CommentPage);

                                        if (cPage > 1)
                                        {
                                            // As with the listing pages, an exact repeat of the
                                            // last stored page ends the loop.
                                            if (((byte[])arCommentStream[arCommentStream.Count - 1]).SequenceEqual(CommentStream))
                                            {
                                                break;
                                            }
                                        }
                                        //とにかく暴走防止


                                        Regex commCntRegex = new Regex("～.*件を表示&nbsp;&nbsp");
                                        // The "～N件を表示" range text changes from page to page. When
                                        // it does not change, the last page has been passed. It is
                                        // read in the charset of the blog pages.
                                        Match commCntMatch = commCntRegex.Match(EncRss.GetString(CommentStream));
                                        // When a page has no range text, NewCount keeps the
                                        // previous page's value and the loop stops. If the first
                                        // page has none, both counts are empty, nothing is stored
                                        // and the entry gets no comments.
                                        if (commCntMatch.Success == true)
                                        {
                                            NewCount = commCntMatch.Value;
                                        }
                                        //件数の表示が前のページと同じなら終了

                                        if (OldCount == NewCount)
                                        {
                                            //カウントが増えてないから終了
                                            break;
                                        }
                                        else
                                        {
                                            // Range texts of ～10, ～20 and then ～20 again store two
                                            // pages and stop on the third.
                                            OldCount = NewCount;
                                            arCommentStream.Add(CommentStream);
                                            cPage++;
                                        }
                                    }

                                    string commentAuthor = "";
                                    string commentText = "";
                                    string commentDate = "";
                                    string commentUrl = "";
                                    string commentMail = "";

                                    bool bIsComment = false;
                                    bool bIsCommentLine = false;

                                    // comments collects this entry's comment records. It is copied
                                    // into contents[5] when the closing div of the trackback block
                                    // is reached.
                                    comments = "";

                                    // Comment pages are decoded with the blog charset and read by
                                    // a second line-by-line state machine. It expects a header
                                    // line that starts a comment, optional mail, date and URL
                                    // lines, and one text line that completes the record.
                                    for (int x = 0; x < arCommentStream.Count; x++)
                                    {
                                        string[] arStr2 = EncRss.GetString((byte[])arCommentStream[x]).Split(nlArray);
                                        foreach (string str2 in arStr2)
                                        {
                                            // The header line resets every field except the
                                            // author, which is set from this same line just below.
                                            if (System.Text.RegularExpressions.Regex.IsMatch(str2, "<div><a name="))
                                            {
                                                bIsComment = true;
                                                commentText = "";
                                                commentDate = "";
                                                commentUrl = "";
                                                commentMail = "";
                                            }


                                            if (bIsComment == true)
                                            {
                                                if (System.Text.RegularExpressions.Regex.IsMatch(str2, "<div><a name="))
                                                {
                                                    // The author is the text between the first and last
                                                    // double quote on the header line.
                                                    commentAuthor = Regex.Match(str2, "\".*\"").Value.Replace("\"", "");
                                                }

                                                //メアド
                                                if (System.Text.RegularExpressions.Regex.IsMatch(str2, "a href='mailto:"))
                                                {
                                                    // The address is the text after mailto: up to the
                                                    // first ?subject=, where the lazy .*? stops.
                                                    commentMail = Regex.Match(str2, "mailto:.*?subject=").Value.Replace("mailto:", "").Replace("?subject=", "");
                                                }

                                                //最後の１行
                                                if (System.Text.RegularExpressions.Regex.IsMatch(str2, "]</a>"))
                                                {
                                                    // A line containing ]</a> closes the header, and the
                                                    // next line with <div> is the comment text. The
                                                    // header line also contains <div>, but it takes this
                                                    // branch, so it is never read as text.
                                                    bIsComment = false;
                                                }

                                            }
                                            else
                                            {
                                                if (System.Text.RegularExpressions.Regex.IsMatch(str2, "<div>"))
                                                {
                                                    bIsCommentLine = true;
                                                }
                                            }

                                            // The record is written as soon as the text line is
                                            // read, so the date and URL must come from earlier
                                            // lines, since the checks for them run after this
                                            // block. Only one text line is taken per comment.
                                            if (bIsCommentLine == true)
                                            {

                                                //コメント
                                                commentText += str2.Replace("<div>", "").Replace("</div>", "").Replace("<BR>", "\r\n").Trim();

                                                //コメント終了したら１行追加
                                                comments += "COMMENT:\r\n";
                                                // Each record is COMMENT, AUTHOR, EMAIL with an
                                                // empty IP, URL, DATE, the text and a ----- line.
                                                comments += "AUTHOR: " + commentAuthor + "\r\n";
                                                if (commentMail == "")
                                                {
                                                    comments += "EMAIL: \r\nIP: \r\n";
                                                }
                                                else
                                                {
                                                    comments += "EMAIL: " + commentMail + "\r\nIP: \r\n";
                                                }

                                                if (commentUrl == "")
                                                {
                                                    comments += "URL: \r\n";
                                                }
                                                else
                                                {
                                                    comments += "URL: " + commentUrl + "\r\n";
                                                }
                                                // DateTime.Parse throws when commentDate is empty or not a
                                                // date. The output format matches the DATE lines
                                                // that gobackup writes.
                                                comments += "DATE: " + DateTime.Parse(commentDate).ToString("MM/dd/yyyy HH:mm:ss") + "\r\n";
                                                comments += commentText + "\r\n";
                                                comments += line + "\r\n";
                                                bIsCommentLine = false;
                                            }
                                            //日時
                                            if (System.Text.RegularExpressions.Regex.IsMatch(str2, @"[+ [0-9/]+ [0-9:]+]"))
                                            {
                                                // The date is a run of digits and slashes followed
                                                // by a time, such as 2006/05/12 12:34, taken from a
                                                // bracketed line.
                                                commentDate = Regex.Match(str2, @"[0-9/]+ [0-9:]+").ToString();
                                            }

                                            if (System.Text.RegularExpressions.Regex.IsMatch(str2, @""" target=""_blank"">URL</a>]"))
                                            {
                                                // A URL line of the form [<a href="..."
                                                // target="_blank">URL</a>] is reduced to the address
                                                // by removing the text around it.
                                                commentUrl = str2.Replace(@""" target=""_blank"">URL</a>]", "").Replace(@"[<a href=""", "").Replace("\t", "").Trim();
                                            }

                                        }
                                    }
                                }
                                // Any line in the block that contains /div stores the collected
                                // records in slot 5 and ends the block, including the line that
                                // fetched the comments.
                                if (System.Text.RegularExpressions.Regex.IsMatch(str, "/div"))
                                {
                                    contents[5] = comments;
                                    IsTB = false;
                                }
                            }
                        }




                        //ブログの年月
                        if (System.Text.RegularExpressions.Regex.IsMatch(str, "blog-date"))
                        {
                            // month keeps the last blog-date value, for example 2006/05 from
                            // >2006/05</a>. The time block and the image file names of the entries
                            // that follow both use it.
                            month = Regex.Match(str , ">[0-9/]+</a>").Value.Replace("</a>","").Replace(">","");
                            sLabel1.Text += "(" + month + ")";
                            Application.DoEvents();
                        }
                        //すでに存在する日付のキーを取得したら
                        if (System.Text.RegularExpressions.Regex.IsMatch(str, "blog-update"))
                        {
                            // Entries are stored when the blog-update line is read, and a repeated
                            // key overwrites the earlier entry. The stored array is the live
                            // contents object, so later lines of the same entry still change it
                            // until the next blog-title-title line allocates a new one.
                            arBlogList[key] = contents;
                            arImageList[key] = arImage;
                        }

                    }

                    }

                lstBlogList.Items.Clear();                       
                foreach (var k in arBlogList.Keys)
                {
                    // Each item is eight characters of the date starting at index 2, a colon, the
                    // key, another colon and the title. 2006/05 12:34 with key 123 gives 06/05
                    // 12:123:Title.
                    lstBlogList.Items.Add(
                        ((string[])arBlogList[k])[0].Substring(2, 8) 
                        + ":" + k
                        + ":" + ((string[])arBlogList[k])[1]);
                }
                // Setting Sorted after the items are added sorts them by their text, so the date
                // prefix decides the order.
                lstBlogList.Sorted = true;
                client = null;
                btnBackup.Enabled = true;
                button1.Enabled = true;
                sLabel1.Text = "リストを取得しました";
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Checking chkPage here changes it from the designer's unchecked state, so
            // chkPage_CheckedChanged runs and enables the page range inputs.
            button1.Enabled = false;
            chkPage.Checked = true;
            chkGetComment.Checked = true;
            chkGetImage.Checked = true;
        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        private void txtUrl_TextChanged(object sender, EventArgs e)
        {
            // The home URL is the prefix box plus the blog id and a slash, so id abc gives the
            // prefix followed by abc/. The blog id handler rebuilds it the same way.
            txtHomeUrl.Text = txtDoBlogUrl.Text + txtBlogId.Text + "/";


        }

        private void txtBlogId_TextChanged(object sender, EventArgs e)
        {
            // Because of Trim, text made only of blanks counts as empty. The txtSeesaaURL handler
            // applies the same rule.
            if (txtBlogId.Text.Trim() != "" && txtSeesaaURL.Text.Trim() !="")
            {
                button1.Enabled = true;
            }
            else
            {
                button1.Enabled = false;
            }
            txtHomeUrl.Text = txtDoBlogUrl.Text + txtBlogId.Text + "/";


        }

        private void txtSeesaaURL_TextChanged(object sender, EventArgs e)
        {
            if (txtBlogId.Text.Trim() != "" && txtSeesaaURL.Text.Trim() != "")
            {
                button1.Enabled = true;
            }
            else
            {
                button1.Enabled = false;
            }
        }


        /// <summary>
        /// リストボックスをダブルクリックすると内容を表示して変更できる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listBox1_DoubleClick(object sender, EventArgs e)
        {

            string keystr = (string)lstBlogList.SelectedItem;
            if (keystr == null)
            {
                return;
            }
            string key;
            int q = keystr.IndexOf(":",9);
            // The key parse relies on the item layout built in button1_Click, with eight date
            // characters and a colon at index 8. For 06/05 12:123:Title, the search from index 9
            // finds the colon at 12, so the key is 123.
            key = keystr.Substring(9, q - 9);
            //別ウィンドウのテキストボックスに内容表示
            fm2.txtHtml.Text = "";
            //一番最初にプレビュー
            try
            {
                foreach (string s in (ArrayList)arImageList[key])
                {
                    // Each saved image is shown first as an img tag with its local path, followed
                    // by the body, whose image markers are still plain text.
                    fm2.txtHtml.Text += "<img src='" + s + "'>";
                }
            }
            catch
            {
                //イメージがない場合がある
            }

            fm2.txtHtml.Text += ((string[])arBlogList[key])[2];
            fm2.txtKey.Text = key;
            fm2.bChange = false;
            fm2.ShowDialog(this);
        }

        /// <summary>
        /// 記事の本文を変更する
        /// </summary>
        /// <param name="value"></param>
        /// <param name="key"></param>
        public void subChangeItem(string value, string key)
        {
            ((string[])arBlogList[key])[2] = value;
        }

        /// <summary>
        /// バックアップを実行する
        /// </summary>
        public bool gobackup(string filename)
        {
            // Writes every entry in arBlogList, in Hashtable enumeration order, as one block. Each
            // block holds header lines, BODY, empty EXTENDED BODY, EXCERPT and KEYWORDS sections,
            // then the comment records, and ends with --------. DateTime.Parse must accept each
            // date slot, and each key needs a list in arImageList.
            string title  = "";
            string author = "";
            string body = "";
            string date = "";
            string image = "";
            string comments = "";
            string category = "";

            // Image links point under the image folder of the site named by txtSeesaaURL, with
            // surrounding blanks trimmed.
            string URL = "http://" + txtSeesaaURL.Text.Trim() + ".seesaa.net/";


            //アウトプットストリーム
            StreamWriter sw = new StreamWriter(filename, false, System.Text.Encoding.GetEncoding("Shift_JIS"));
            //区切りのライン
            string line = "-----";
            // ----- separates sections within an entry and -------- ends an entry.
            string bline = "--------";
            foreach (var k in arBlogList.Keys)
            {
                title = ((string[])arBlogList[k])[1];
                body = ((string[])arBlogList[k])[2];
                date = ((string[])arBlogList[k])[0];
                author = ((string[])arBlogList[k])[3];
                category = ((string[])arBlogList[k])[4];
                comments = ((string[])arBlogList[k])[5];

                sw.WriteLine("AUTHOR: "+author);
                sw.WriteLine("TITLE: "+title );
                // Every entry is written as published, with comments, line-break conversion and
                // pings turned on and an empty primary category.
                sw.WriteLine("STATUS: Publish\r\nALLOW COMMENTS: 1\r\nCONVERT BREAKS: 1\r\nALLOW PINGS: 1\r\nPRIMARY CATEGORY:"  );
                sw.WriteLine("CATEGORY: "+category );
                // The date slot is re-formatted as month/day/year and a 24-hour time.
                sw.WriteLine("DATE: "+DateTime.Parse(date).ToString("MM/dd/yyyy HH:mm:ss"));
                sw.WriteLine(line);
                sw.WriteLine("BODY:");
                foreach ( string tmp in (ArrayList)arImageList[k] ) {
                    // Removing the folder and the separator added after it leaves only the file
                    // name, for example "200605_123_2.jpg". This needs the same sTempDir as when
                    // the file was saved.
                    image = tmp.Replace(sTempDir, "").TrimStart('\\');
                    // Dropping the last four characters and adding .jpg leaves a name like
                    // 200605_123_2.jpg unchanged.
                    image = image.Substring(0, image.Length-4) + ".jpg";

                    string aTag = "<a href=\""+URL+"image/"+image+"\" target=\"_blank\">";
                    // The inline image uses the thumbnail name, 200605_123_2-thumbnail2.jpg for
                    // that file, and links to the full-size image.
                    string imgTag = aTag + "<img src=\""+URL+"image/"+image.Replace(".jpg", "")+"-thumbnail2.jpg\" ";
                    imgTag +="align=\"right\" alt=\"\" /></a>";

                    // For "200605_123_2.jpg", the number after the last "_" is "2", so the marker
                    // "No-2" is replaced, and not the start of "No-20".
                    body = Regex.Replace(body, "#####blog-image-data-area No-"+image.Substring(image.LastIndexOf("_")+1).Replace(".jpg", "")+"(?![0-9])",imgTag);
                }
               
                sw.WriteLine(body);
                sw.WriteLine(line);
                sw.WriteLine("EXTENDED BODY:\r\n\r\n"+line+"\r\nEXCERPT:\r\n\r\n"+line+"\r\nKEYWORDS:\r\n\r\n"+line);
                sw.WriteLine(comments);
                sw.WriteLine(line);
                sw.WriteLine(bline );

                // Flushing after each entry puts every finished entry into the file as the method
                // goes.
                sw.Flush();

            }
            sw.Flush();
            sw.Close();
            // The method shows its own completion message, and its only return value is true.
            System.Windows.Forms.MessageBox.Show("完了しました！");
            return true;
        }

        private void btnBackup_Click(object sender, EventArgs e)
        {
            saveFileDialog1.CheckPathExists = true;
            // The dialog opens in the image folder, and .log is the extension added when none is
            // typed.
            saveFileDialog1.InitialDirectory = sTempDir;
            saveFileDialog1.DefaultExt = "log";
            saveFileDialog1.Filter = "Log files (*.log)|*.log|All files (*.*)|*.*";

            DialogResult res = saveFileDialog1.ShowDialog();
            // Only OK or Yes writes the file; any other result does nothing.
            if (res == DialogResult.Yes || res == DialogResult.OK)
            {
                string sFile = saveFileDialog1.FileName;
                gobackup(sFile);
            }


        }

        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
           string keystr = (string)lstBlogList.SelectedItem;
            if (keystr == null)
            {
                return;
            }
            string key;
            int q = keystr.IndexOf(":",9);
            // The same key parse as the double-click handler.
            key = keystr.Substring(9, q - 9);
        }

        private void Main_Activated(object sender, EventArgs e)
        {
            // Activated fires each time the form becomes active, including after the Preview
            // dialog closes, so the status text is cleared and focus returns to txtBlogId every
            // time.
            txtBlogId.Focus();
            sLabel1.Text = "";
        }

        private void statusStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void txtTempDir_TextChanged(object sender, EventArgs e)
        {

        }

        private void numEnd_ValueChanged(object sender, EventArgs e)
        {
        }

        private void chkPage_CheckedChanged(object sender, EventArgs e)
        {
            // The range inputs are active only when a range is chosen; otherwise button1_Click
            // fetches from page 1 up to page 100.
            if (chkPage.Checked == true)
            {

                numStart.Enabled = true;
                numEnd.Enabled = true;
            }
            else
            {
                numStart.Enabled = false;
                numEnd.Enabled = false;
            }
        }


        #region Windows フォーム デザイナで生成されたコード 

        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.Windows.Forms.ListBox lstBlogList;
        private System.Windows.Forms.TextBox txtBlogId;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox txtHomeUrl;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtDoBlogUrl;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtTempDir;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnBackup;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel sLabel1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.TextBox txtSeesaaURL;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.NumericUpDown numStart;
        private System.Windows.Forms.NumericUpDown numEnd;
        private System.Windows.Forms.Label label9;
        private CheckBox chkPage;
        private CheckBox chkGetImage;
        private CheckBox chkGetComment;
        private GroupBox groupBox1;
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose( bool disposing )
        {
            // components is disposed only when disposing is true, that is when called through
            // Dispose rather than from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.lstBlogList = new System.Windows.Forms.ListBox();
            this.txtBlogId = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.txtHomeUrl = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDoBlogUrl = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtTempDir = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnBackup = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.sLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.txtSeesaaURL = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.numStart = new System.Windows.Forms.NumericUpDown();
            this.numEnd = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.chkPage = new System.Windows.Forms.CheckBox();
            this.chkGetImage = new System.Windows.Forms.CheckBox();
            this.chkGetComment = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEnd)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstBlogList
            // 
            this.lstBlogList.FormattingEnabled = true;
            this.lstBlogList.ItemHeight = 12;
            this.lstBlogList.Location = new System.Drawing.Point(12, 123);
            this.lstBlogList.Name = "lstBlogList";
            this.lstBlogList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstBlogList.Size = new System.Drawing.Size(433, 136);
            this.lstBlogList.TabIndex = 7;
            this.lstBlogList.DoubleClick += new System.EventHandler(this.listBox1_DoubleClick);
            this.lstBlogList.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // txtBlogId
            // 
            this.txtBlogId.Location = new System.Drawing.Point(380, 12);
            this.txtBlogId.Name = "txtBlogId";
            this.txtBlogId.Size = new System.Drawing.Size(65, 19);
            this.txtBlogId.TabIndex = 2;
            this.txtBlogId.TextChanged += new System.EventHandler(this.txtBlogId_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "HomeURL";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(178, 88);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(113, 29);
            this.button1.TabIndex = 6;
            this.button1.Text = "↓取得↓";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // txtHomeUrl
            // 
            this.txtHomeUrl.Location = new System.Drawing.Point(79, 38);
            this.txtHomeUrl.Name = "txtHomeUrl";
            this.txtHomeUrl.ReadOnly = true;
            this.txtHomeUrl.Size = new System.Drawing.Size(286, 19);
            this.txtHomeUrl.TabIndex = 1;
            this.txtHomeUrl.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(331, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "Blog ID";
            // 
            // txtDoBlogUrl
            // 
            this.txtDoBlogUrl.Location = new System.Drawing.Point(79, 12);
            this.txtDoBlogUrl.Name = "txtDoBlogUrl";
            this.txtDoBlogUrl.Size = new System.Drawing.Size(246, 19);
            this.txtDoBlogUrl.TabIndex = 1;
            this.txtDoBlogUrl.Text = "http://www.doblog.com/weblog/myblog/";
            this.txtDoBlogUrl.TextChanged += new System.EventHandler(this.txtUrl_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(42, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "DoBlog";
            // 
            // txtTempDir
            // 
            this.txtTempDir.Location = new System.Drawing.Point(124, 272);
            this.txtTempDir.Name = "txtTempDir";
            this.txtTempDir.Size = new System.Drawing.Size(321, 19);
            this.txtTempDir.TabIndex = 8;
            this.txtTempDir.Text = "%TEMP%\\DobBack\\";
            this.txtTempDir.TextChanged += new System.EventHandler(this.txtTempDir_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 275);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(106, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "イメージデータ保存先";
            // 
            // btnBackup
            // 
            this.btnBackup.Enabled = false;
            this.btnBackup.Location = new System.Drawing.Point(178, 297);
            this.btnBackup.Name = "btnBackup";
            this.btnBackup.Size = new System.Drawing.Size(113, 32);
            this.btnBackup.TabIndex = 9;
            this.btnBackup.Text = "バックアップ";
            this.btnBackup.UseVisualStyleBackColor = true;
            this.btnBackup.Click += new System.EventHandler(this.btnBackup_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.AutoSize = false;
            this.statusStrip1.GripMargin = new System.Windows.Forms.Padding(0);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sLabel1,
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 344);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(696, 21);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.Stretch = false;
            this.statusStrip1.TabIndex = 12;
            this.statusStrip1.Text = "statusStrip1";
            this.statusStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.statusStrip1_ItemClicked);
            // 
            // sLabel1
            // 
            this.sLabel1.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.sLabel1.Font = new System.Drawing.Font("MS UI Gothic", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.sLabel1.Name = "sLabel1";
            this.sLabel1.Size = new System.Drawing.Size(49, 16);
            this.sLabel1.Text = "コントロール";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 16);
            // 
            // txtSeesaaURL
            // 
            this.txtSeesaaURL.Location = new System.Drawing.Point(117, 63);
            this.txtSeesaaURL.Name = "txtSeesaaURL";
            this.txtSeesaaURL.Size = new System.Drawing.Size(99, 19);
            this.txtSeesaaURL.TabIndex = 3;
            this.txtSeesaaURL.TextChanged += new System.EventHandler(this.txtSeesaaURL_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 66);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(64, 12);
            this.label5.TabIndex = 2;
            this.label5.Text = "SeesaaURL";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(79, 66);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(39, 12);
            this.label6.TabIndex = 2;
            this.label6.Text = "http://";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(215, 66);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(67, 12);
            this.label7.TabIndex = 2;
            this.label7.Text = ".seesaa.net/";
            // 
            // numStart
            // 
            this.numStart.Location = new System.Drawing.Point(36, 50);
            this.numStart.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numStart.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numStart.Name = "numStart";
            this.numStart.Size = new System.Drawing.Size(54, 19);
            this.numStart.TabIndex = 4;
            this.numStart.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numEnd
            // 
            this.numEnd.Location = new System.Drawing.Point(119, 50);
            this.numEnd.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numEnd.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numEnd.Name = "numEnd";
            this.numEnd.Size = new System.Drawing.Size(54, 19);
            this.numEnd.TabIndex = 5;
            this.numEnd.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numEnd.ValueChanged += new System.EventHandler(this.numEnd_ValueChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(96, 52);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(17, 12);
            this.label9.TabIndex = 2;
            this.label9.Text = "～";
            // 
            // chkPage
            // 
            this.chkPage.AutoSize = true;
            this.chkPage.Location = new System.Drawing.Point(18, 28);
            this.chkPage.Name = "chkPage";
            this.chkPage.Size = new System.Drawing.Size(130, 16);
            this.chkPage.TabIndex = 13;
            this.chkPage.Text = "ページ範囲を指定する";
            this.chkPage.UseVisualStyleBackColor = true;
            this.chkPage.CheckedChanged += new System.EventHandler(this.chkPage_CheckedChanged);
            // 
            // chkGetImage
            // 
            this.chkGetImage.AutoSize = true;
            this.chkGetImage.Location = new System.Drawing.Point(18, 85);
            this.chkGetImage.Name = "chkGetImage";
            this.chkGetImage.Size = new System.Drawing.Size(147, 16);
            this.chkGetImage.TabIndex = 13;
            this.chkGetImage.Text = "イメージファイルを取得する";
            this.chkGetImage.UseVisualStyleBackColor = true;
            // 
            // chkGetComment
            // 
            this.chkGetComment.AutoSize = true;
            this.chkGetComment.Location = new System.Drawing.Point(18, 117);
            this.chkGetComment.Name = "chkGetComment";
            this.chkGetComment.Size = new System.Drawing.Size(109, 16);
            this.chkGetComment.TabIndex = 13;
            this.chkGetComment.Text = "コメントを取得する";
            this.chkGetComment.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkPage);
            this.groupBox1.Controls.Add(this.chkGetComment);
            this.groupBox1.Controls.Add(this.numEnd);
            this.groupBox1.Controls.Add(this.chkGetImage);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.numStart);
            this.groupBox1.Location = new System.Drawing.Point(468, 15);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(216, 149);
            this.groupBox1.TabIndex = 14;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "取得オプション";
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(696, 365);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btnBackup);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtTempDir);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtHomeUrl);
            this.Controls.Add(this.txtDoBlogUrl);
            this.Controls.Add(this.txtSeesaaURL);
            this.Controls.Add(this.txtBlogId);
            this.Controls.Add(this.lstBlogList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "Main";
            this.Text = "DoblogBackup";
            this.Activated += new System.EventHandler(this.Main_Activated);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEnd)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #endregion
    }
}
