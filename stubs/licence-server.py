#!/usr/bin/env python3
# Licence server stand-in: a plain stand-in that always refuses. It validates no one; no key exists.
# Binds 127.0.0.1 on the UDP port given as its argument (the program's licenseServerPort setting,
# 48100 by default) and answers every datagram with a refusal in the login's protocol (UTF-8 lines):
#   request: "UserQuery\nValidateUser\n<email>\n<password>"
#   answer:  "ServerResponse\n<the request's query type>\nExpired"
# Usage: python3 licence-server.py 48100
import socket
import sys

port = int(sys.argv[1]) if len(sys.argv) > 1 else 48100
sock = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
sock.bind(("127.0.0.1", port))
print("licence server stand-in on 127.0.0.1:%d, refusing everyone" % port, flush=True)
while True:
    data, sender = sock.recvfrom(65535)
    fields = data.decode("utf-8", "replace").split("\n")
    query = fields[1] if len(fields) > 1 and fields[0] == "UserQuery" else "Undefined"
    user = fields[2] if len(fields) > 2 else ""
    print("%s from %s for %r: refused" % (query, sender, user), flush=True)
    sock.sendto(("ServerResponse\n%s\nExpired" % query).encode("utf-8"), sender)
