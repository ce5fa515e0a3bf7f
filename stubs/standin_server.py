#!/usr/bin/env python3
"""Stand-in for the program's remote servers, which can't be had here.

It is reached as an HTTP proxy (http_proxy=http://127.0.0.1:PORT): the program keeps its own
fixed URLs under www.auth-server.example and this process answers them.

  /PcSoft/ChkAuthInfo.php, /PcSoft/UpdateChkAuthInfo.php   licence server: always refuses ("false")
  /PcSoft/GetNotice.php           notice server: the notice kept in notice.xml
  /PcSoft/GetTaxCodeTabVer.php    tax-code table version server: the version in taxcode_version.txt
  /PcSoft/GetNewVersion.php       update server: the newest version in newest_version.txt
  /PcSoft/BatchQryCodeLogin.php   paid smart-coding service (sign-in and billing): an account's
  /PcSoft/GetGoodsCode.php        remaining quota is 0 (unpaid) unless a test grants some; with
                                  quota each goods name gets the code the national tax-code table
                                  (src/Data/ssflbmTab.csv) gives it, one quota per name.
  /standin/grant (user, quota)    test-only control: grants an account quota
  /standin/set (name, value)      test-only control: overrides one of the served files' values

Usage: python3 standin_server.py PORT
"""
import csv
import json
import os
import sys
import threading
import time
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qs

HERE = os.path.dirname(os.path.abspath(__file__))
ACCOUNTS = {}       # user -> {"psw": ..., "quota": ...}
OVERRIDES = {}      # served file name -> value set by a test


def served(name):
    if name in OVERRIDES:
        return OVERRIDES[name]
    with open(os.path.join(HERE, name), encoding="utf-8") as f:
        return f.read()


def tax_codes():
    with open(os.path.join(HERE, "..", "src", "Data", "ssflbmTab.csv"), encoding="utf-8") as f:
        rows = list(csv.DictReader(f))
    prefixes = [r["spbm"].rstrip("0") for r in rows]
    # a leaf code is one that no other code extends
    return [r for r, p in zip(rows, prefixes) if not any(q != p and q.startswith(p) for q in prefixes)]


def code_for(name, leaves):
    found = [r for r in leaves if r["ssflmc"] in name] or [r for r in leaves if name in r["ssflmc"]]
    if not found:
        return {"u_code": "", "u_short_name": ""}
    best = max(found, key=lambda r: len(r["ssflmc"]))
    return {"u_code": best["spbm"], "u_short_name": best["ssfljc"]}


class StandIn(BaseHTTPRequestHandler):
    def reply(self, text, status=200):
        body = text.encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def form(self):
        length = int(self.headers.get("Content-Length") or 0)
        data = self.rfile.read(length).decode("utf-8") if length else ""
        return {k: v[0] for k, v in parse_qs(data, keep_blank_values=True).items()}

    def do_POST(self):
        path = urlsplit(self.path).path
        form = self.form()
        if path in ("/PcSoft/ChkAuthInfo.php", "/PcSoft/UpdateChkAuthInfo.php"):
            return self.reply("false")
        if path == "/PcSoft/GetNotice.php":
            return self.reply(served("notice.xml"))
        if path == "/PcSoft/GetTaxCodeTabVer.php":
            return self.reply(served("taxcode_version.txt").strip())
        if path == "/PcSoft/GetNewVersion.php":
            return self.reply(served("newest_version.txt").strip())
        if path == "/PcSoft/BatchQryCodeLogin.php":
            user, psw = form.get("user", ""), form.get("psw", "")
            account = ACCOUNTS.setdefault(user, {"psw": psw, "quota": 0}) if user and psw else None
            if account is None or account["psw"] != psw:
                return self.reply(json.dumps({"retcode": "1", "retmsg": "账号或密码错误", "addmsg": "0"}))
            return self.reply(json.dumps({"retcode": "0", "retmsg": "登录成功", "addmsg": str(account["quota"])}))
        if path == "/PcSoft/GetGoodsCode.php":
            account = ACCOUNTS.get(form.get("user", ""))
            if account is None or account["psw"] != form.get("psw", ""):
                return self.reply(json.dumps({"retcode": "5", "retmsg": "请先登录账号", "addmsg": "0"}))
            names = json.loads(form.get("names", "[]"))
            if account["quota"] < len(names):
                return self.reply(json.dumps({"retcode": "5", "retmsg": "剩余智能编码次数不足，请购买后使用！", "addmsg": str(account["quota"])}))
            account["quota"] -= len(names)
            leaves = tax_codes()
            return self.reply(json.dumps({"retcode": "0", "retmsg": [code_for(n, leaves) for n in names], "addmsg": str(account["quota"])}))
        if path == "/standin/grant":
            ACCOUNTS.setdefault(form["user"], {"psw": form.get("psw", ""), "quota": 0})["quota"] = int(form["quota"])
            return self.reply("ok")
        if path == "/standin/set":
            OVERRIDES[form["name"]] = form["value"]
            return self.reply("ok")
        self.reply("not found", 404)

    def do_GET(self):
        self.reply("not found", 404)

    def log_message(self, fmt, *args):
        sys.stderr.write("standin: " + (fmt % args) + "\n")


def end_with_parent():
    """Ends the stand-in when the process that started it is gone (a test host that crashed)."""
    parent = os.getppid()
    while os.getppid() == parent:
        time.sleep(1)
    os._exit(0)


if __name__ == "__main__":
    threading.Thread(target=end_with_parent, daemon=True).start()
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), StandIn).serve_forever()
