#!/usr/bin/env python3
"""Stand-in for the SMTP server that YapEmailKontroler sends through (SmtpClient, EnableSsl), on 127.0.0.1 only.

Speaks EHLO/HELO, STARTTLS (TLS 1.0 and up: Mono's SmtpClient offers TLS 1.0 only), AUTH LOGIN
(checks --login/--password when given), MAIL, RCPT, DATA, RSET, NOOP and QUIT; mail is refused
before STARTTLS. Each message is stored as OUT/<n>.eml as received, and OUT/<n>.txt holds its
envelope, decoded subject and body.
Start: python3 smtp_starttls.py --cert DIR [--port N] [--out DIR] [--login L --password P]
DIR holds localhost.pem and localhost.key (made by smtp_cert.sh).
The first line printed is "PORT n" (n is chosen by the system when --port is 0).
"""
import argparse, base64, email, email.policy, os, socketserver, ssl, threading, warnings

p = argparse.ArgumentParser()
p.add_argument("--cert", required=True)
p.add_argument("--port", type=int, default=0)
p.add_argument("--out", default=".")
p.add_argument("--login", default=None)
p.add_argument("--password", default=None)
a = p.parse_args()
os.makedirs(a.out, exist_ok=True)

ctx = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
warnings.simplefilter("ignore", DeprecationWarning)  # TLS 1.0 is deprecated, and needed
ctx.minimum_version = ssl.TLSVersion.TLSv1
ctx.set_ciphers("DEFAULT:@SECLEVEL=0")
ctx.load_cert_chain(os.path.join(a.cert, "localhost.pem"), os.path.join(a.cert, "localhost.key"))
lock = threading.Lock()
count = [0]


def b64(text):
    return base64.b64decode(text).decode("utf-8", "replace")


class Handler(socketserver.StreamRequestHandler):
    def say(self, line):
        self.wfile.write((line + "\r\n").encode())
        self.wfile.flush()

    def read(self):
        line = self.rfile.readline()
        if not line:
            raise EOFError
        return line.decode("utf-8", "replace").rstrip("\r\n")

    def handle(self):
        tls, authed, sender, rcpts = False, a.login is None, None, []
        self.say("220 localhost SMTP stand-in")
        try:
            while True:
                line = self.read()
                verb, _, arg = line.partition(" ")
                verb = verb.upper()
                if verb in ("EHLO", "HELO"):
                    ext = ["AUTH LOGIN"] if tls else ["STARTTLS"]
                    for i, e in enumerate(["localhost"] + ext):
                        self.say("250%s%s" % (" " if i == len(ext) else "-", e))
                elif verb == "STARTTLS" and not tls:
                    self.say("220 Ready to start TLS")
                    self.request = ctx.wrap_socket(self.request, server_side=True)
                    self.rfile, self.wfile = self.request.makefile("rb"), self.request.makefile("wb")
                    tls = True
                elif verb == "AUTH" and tls and arg.upper().startswith("LOGIN"):
                    user = arg[6:].strip()
                    if not user:
                        self.say("334 VXNlcm5hbWU6")
                        user = self.read()
                    self.say("334 UGFzc3dvcmQ6")
                    password = self.read()
                    authed = a.login is None or (b64(user), b64(password)) == (a.login, a.password)
                    self.say("235 2.7.0 Authentication successful" if authed else "535 5.7.8 Authentication failed")
                elif verb == "MAIL":
                    if not tls:
                        self.say("530 5.7.0 Must issue a STARTTLS command first")
                    elif not authed:
                        self.say("530 5.7.0 Authentication required")
                    else:
                        sender, rcpts = arg.partition(":")[2].strip(), []
                        self.say("250 OK")
                elif verb == "RCPT" and sender is not None:
                    rcpts.append(arg.partition(":")[2].strip())
                    self.say("250 OK")
                elif verb == "DATA" and rcpts:
                    self.say("354 End data with <CR><LF>.<CR><LF>")
                    data = []
                    while True:
                        raw = self.rfile.readline()
                        if not raw or raw.rstrip(b"\r\n") == b".":
                            break
                        data.append(raw[1:] if raw.startswith(b".") else raw)
                    self.store(sender, rcpts, b"".join(data))
                    sender, rcpts = None, []
                    self.say("250 OK")
                elif verb == "RSET":
                    sender, rcpts = None, []
                    self.say("250 OK")
                elif verb == "NOOP":
                    self.say("250 OK")
                elif verb == "QUIT":
                    self.say("221 Bye")
                    return
                else:
                    self.say("502 5.5.1 Command not recognized or out of order")
        except (EOFError, ConnectionError, ssl.SSLError):
            pass

    def store(self, sender, rcpts, data):
        with lock:
            count[0] += 1
            n = count[0]
        msg = email.message_from_bytes(data, policy=email.policy.default)
        text = "MAIL FROM: %s\nRCPT TO: %s\nSubject: %s\n\n%s" % (
            sender, ", ".join(rcpts), msg["Subject"], msg.get_body(("plain",)).get_content())
        with open(os.path.join(a.out, "%d.eml" % n), "wb") as f:
            f.write(data)
        with open(os.path.join(a.out, "%d.txt" % n), "w", encoding="utf-8") as f:
            f.write(text)
        print("Message %d from %s to %s" % (n, sender, ", ".join(rcpts)), flush=True)


socketserver.ThreadingTCPServer.allow_reuse_address = True
server = socketserver.ThreadingTCPServer(("127.0.0.1", a.port), Handler)
print("PORT %d" % server.server_address[1], flush=True)
server.serve_forever()
