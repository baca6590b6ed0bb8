# A stand-in for the closed DoBlog service: a small HTTP server that renders the blogs in
# doblog.json as DoBlog's list pages, comment pages and images.
#
#   python3 stubs/doblog.py [PORT] [COMMAND ...]
#
# It listens on 127.0.0.1:PORT (default 18089; 0 takes a free port) and answers plain requests
# and proxied ones (the full URL in the request line). Given a COMMAND, it runs it with
# http_proxy pointing at itself and stops when the command ends.
import html, json, os, struct, subprocess, sys, threading, zlib
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

with open(os.path.join(os.path.dirname(os.path.abspath(__file__)), "doblog.json"), encoding="utf-8") as f:
    DATA = json.load(f)

HEAD = ('<html><head>\n<meta http-equiv="Content-Type" content="text/html; charset={}">\n'
        '<title>{}</title>\n</head><body>\n')


def chunk(items, size, number):
    """Page `number` (from 1) of items, `size` a page; a page past the last gives the last."""
    last = max(1, -(-len(items) // size))
    number = min(max(number, 1), last)
    return items[(number - 1) * size:number * size], (number - 1) * size


def list_page(blog_id, entries, number, charset):
    lines = [HEAD.format(charset, html.escape(blog_id))]
    for e in chunk(entries, DATA["perPage"], number)[0]:
        lines += ['<div class="blog-date"><a href="/weblog/myblog/%s/?date=%s">%s</a></div>'
                  % (blog_id, e["date"].replace("/", ""), e["date"]),
                  '<div class="blog-title-title">', '<a name="%s">%s</a>' % (e["key"], html.escape(e["title"])),
                  '</div>', '<div class="blog-title-time">', e["time"], "[%s]" % e["category"], "</div>"]
        if e["images"]:
            lines.append('<div class="blog-image">')
            for name in e["images"]:
                url = "http://www.doblog.com/weblog/myblog/%s/image/%s" % (blog_id, name)
                lines.append('<a href="javascript:MM_openBrWindow(\'%s\')"><img src="%s"></a>' % (url, url))
            lines.append("</div>")
        lines += ['<div class="blog-text-text">', "<BR>\n".join(e["body"]), "</div>",
                  '<div style="clear : both ;"></div>', '<div class="blog-trackback">']
        if e["comments"]:
            lines.append('<a href="#" onClick="MM_openBrWindowTask(\'/weblog/myblog/%s/commentView?key=%s&page=1\','
                         '\'Comment\',\'width=500,height=600\')">コメントを見る・書く(%d)</a>'
                         % (blog_id, e["key"], len(e["comments"])))
        elif e["comments"] is not None:  # null: the entry shows no comment link at all
            lines.append("コメントを見る・書く(0)")
        lines += ["</div>", '<div class="blog-update">%s %s</div>' % (e["date"], e["time"])]
    lines.append("</body></html>")
    return "\n".join(lines)


def comment_page(entry, number, charset):
    comments, first = chunk(entry["comments"], DATA["commentsPerPage"], number)
    lines = [HEAD.format(charset, "コメント"),
             '<div class="comment-count">%d～%d件を表示&nbsp;&nbsp;</div>' % (first + 1, first + len(comments)),
             '<div class="comment-list">']
    for n, c in enumerate(comments, first + 1):
        lines += ['<div><a name=%d>"%s"</a>' % (n, c["author"]), "[%s]" % c["date"]]
        if c["email"]:
            lines.append("<a href='mailto:%s?subject=コメント'>メール</a>" % c["email"])
        if c["url"]:
            lines.append('[<a href="%s" target="_blank">URL</a>]' % c["url"])
        lines += ['<a href="#">[削除]</a>', "</div>", "<div>%s</div>" % "<BR>".join(c["text"])]
    lines.append("</div>\n</body></html>")
    return "\n".join(lines)


def blank_image():
    """A 1x1 white PNG."""
    def part(kind, body):
        return struct.pack(">I", len(body)) + kind + body + struct.pack(">I", zlib.crc32(kind + body))
    return (b"\x89PNG\r\n\x1a\n" + part(b"IHDR", struct.pack(">IIBBBBB", 1, 1, 8, 2, 0, 0, 0))
            + part(b"IDAT", zlib.compress(b"\x00\xff\xff\xff")) + part(b"IEND", b""))


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        query = {name: values[0] for name, values in parse_qs(url.query).items()}
        parts = url.path.split("/")  # "", "weblog", "myblog", blog id, then the page
        entries = DATA["blogs"].get(parts[3]) if parts[1:3] == ["weblog", "myblog"] and len(parts) > 4 else None
        page = None
        charset = DATA["charsets"].get(parts[3], "UTF-8") if entries is not None else None
        if entries is None:
            pass
        elif parts[4:] == [""]:
            page = list_page(parts[3], entries, int(query.get("pageNo", 1)), charset)
        elif parts[4:] == ["commentView"]:
            entry = next((e for e in entries if e["key"] == query.get("key") and e["comments"]), None)
            if entry is not None:
                page = comment_page(entry, int(query.get("page", 1)), charset)
        elif len(parts) == 6 and parts[4] == "image" and any(parts[5] in e["images"] for e in entries):
            self.reply(blank_image(), "image/png")
            return
        if page is None:
            self.send_error(404)
        else:
            # Shift_JIS pages are written as Windows writes them, in code page 932.
            self.reply(page.encode("cp932" if charset == "Shift_JIS" else charset), "text/html; charset=" + charset)

    def reply(self, body, kind):
        self.send_response(200)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, *args):
        pass


if __name__ == "__main__":
    server = ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 18089), Handler)
    if len(sys.argv) > 2:
        threading.Thread(target=server.serve_forever, daemon=True).start()
        proxy = "http://127.0.0.1:%d" % server.server_address[1]
        sys.exit(subprocess.call(sys.argv[2:], env=dict(os.environ, http_proxy=proxy)))
    server.serve_forever()
