#!/usr/bin/env python3
"""Stand-in for the iLON SmartServer SOAP web service (v4.0 API) and the LNS proxy web service,
which speaks the same API. Loopback only: it binds 127.0.0.1.

    python3 stubs/ilon-soap.py [port]        (default port 8080)

The client posts to http://127.0.0.1:<port>/WSDL/iLON100.wsdl (any path is accepted). The items
live in memory, as the SmartServer keeps them:
  Set       stores each item under its UCPTname, keeping its xsi:type and child elements
            (a second Set of the same name replaces the item)
  Get       returns the stored items named in the request (a fault item for an unknown name or
            one whose type the xSelect rules out); with no names, every item the xSelect selects
  List      returns name and base fields of the items the xSelect selects
  Write     keeps the UCPTvalue elements written to a stored item
  Read      returns them as Dp_Data (an empty UCPTvalue while nothing was written)
  Delete    removes the named items (or those the xSelect selects) with their values
  Clear     forgets the values written to the named items
  InvokeCmd acknowledges the command and echoes its items
xSelect forms understood (the ones the library sends):
  //Item[@xsi:type="T"]  optionally followed by [starts-with(UCPTname,"x")] and/or
  [contains(UCPTname,"x")] predicates, and [Field="x"] predicates (InvokeCmd). A generic type
  (Network_Cfg, Channel_Cfg, Device_Cfg, Fb_Cfg, Dp_Cfg) also selects its specific types
  (LON_Device_Cfg, ...); type names compare without regard to case. Any other xSelect is
  answered with UCPTfaultCount 1 and a fault.
The SOAP credentials are redacted in the client; this stand-in does not check them.
"""

import re
import sys
import threading
import io
from datetime import datetime, timezone
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.etree import ElementTree as ET
from xml.sax.saxutils import escape, quoteattr

SOAP_NS = "http://schemas.xmlsoap.org/soap/envelope/"
MSG_NS = "http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/"
XSI_NS = "http://www.w3.org/2001/XMLSchema-instance"
XSI_TYPE = "{%s}type" % XSI_NS

GENERIC_TYPES = {"network_cfg", "channel_cfg", "device_cfg", "fb_cfg", "dp_cfg"}
# Item's own members, in the order the proxy's Item type declares them.
ITEM_FIELDS = ["UCPTname", "UCPTannotation", "UCPThidden", "UCPTaliasName", "UCPTitemStatus"]

lock = threading.Lock()
items = {}    # UCPTname -> (xsi type (local name, or "prefix:name|uri" for a foreign one), Element)
values = {}   # UCPTname -> (list of UCPTvalue Elements, last update time)


class BadSelect(Exception):
    pass


def q(tag):
    return "{%s}%s" % (MSG_NS, tag)


def local(tag):
    return tag.split("}", 1)[1] if tag.startswith("{") else tag


def ns_of(tag):
    return tag[1:].split("}", 1)[0] if tag.startswith("{") else ""


# --- reading the request -------------------------------------------------------------------

def parse(body):
    """Parses the envelope; xsi:type values get their prefix resolved (msg types become plain
    local names, other namespaces are kept as 'prefix:name|uri')."""
    prefixes = {}
    root = None
    for event, obj in ET.iterparse(io.BytesIO(body), events=("start-ns", "start")):
        if event == "start-ns":
            prefixes[obj[0]] = obj[1]
        elif root is None:
            root = obj
    for el in root.iter():
        t = el.get(XSI_TYPE)
        if t is None:
            continue
        prefix, _, name = t.rpartition(":")
        uri = prefixes.get(prefix, "")
        el.set(XSI_TYPE, name if uri == MSG_NS else "%s|%s" % (t, uri))
    return root


def child_text(el, tag):
    c = el.find(q(tag))
    return c.text if c is not None and c.text is not None else None


def type_name(t):
    return (t or "").split("|", 1)[0].split(":")[-1]


# --- xSelect ---------------------------------------------------------------------------------

PRED = re.compile(r'\[\s*(?:'
                  r'@xsi:type\s*=\s*"(?P<type>[^"]*)"'
                  r'|starts-with\(\s*UCPTname\s*,\s*"(?P<starts>[^"]*)"\s*\)'
                  r'|contains\(\s*UCPTname\s*,\s*"(?P<contains>[^"]*)"\s*\)'
                  r'|(?P<field>[A-Za-z_][A-Za-z0-9_]*)\s*=\s*"(?P<value>[^"]*)"'
                  r')\s*\]')


def parse_select(text):
    """Returns the list of predicates of an xSelect, or raises BadSelect."""
    text = (text or "").strip()
    if not text.startswith("//Item"):
        raise BadSelect("xSelect must start with //Item: " + text)
    rest, preds = text[len("//Item"):], []
    while rest.strip():
        m = PRED.match(rest.lstrip())
        if not m:
            raise BadSelect("xSelect not understood: " + text)
        preds.append(m.groupdict())
        rest = rest.lstrip()[m.end():]
    return preds


def type_matches(wanted, stored):
    w, s = wanted.lower(), type_name(stored).lower()
    return s == w or (w in GENERIC_TYPES and s.endswith("_" + w))


def selects(preds, name, stored_type, el):
    for p in preds:
        if p["type"] is not None and not type_matches(p["type"], stored_type):
            return False
        if p["starts"] is not None and not name.startswith(p["starts"]):
            return False
        if p["contains"] is not None and p["contains"] not in name:
            return False
        if p["field"] is not None and child_text(el, p["field"]) != p["value"]:
            return False
    return True


def wanted_type(preds):
    for p in preds:
        if p["type"] is not None:
            return p["type"]
    return None


# --- writing the reply -----------------------------------------------------------------------

def xsi_attr(t):
    """The xsi:type attribute text (and any namespace declaration it needs)."""
    if not t:
        return ""
    if "|" in t:
        qname, uri = t.split("|", 1)
        prefix = qname.split(":")[0] if ":" in qname else "t0"
        name = qname.split(":")[-1]
        return ' xmlns:%s=%s xsi:type="%s:%s"' % (prefix, quoteattr(uri), prefix, name)
    return ' xsi:type="%s"' % t


def write_el(el, out):
    tag, ns = local(el.tag), ns_of(el.tag)
    out.append("<" + tag)
    if ns != MSG_NS:
        out.append(" xmlns=%s" % quoteattr(ns))
    for k, v in el.attrib.items():
        if k == XSI_TYPE:
            out.append(xsi_attr(v))
        elif k.startswith("{"):
            out.append(' xmlns:a0=%s a0:%s=%s' % (quoteattr(ns_of(k)), local(k), quoteattr(v)))
        else:
            out.append(" %s=%s" % (k, quoteattr(v)))
    out.append(">")
    if el.text:
        out.append(escape(el.text))
    for c in el:
        write_el(c, out)
        if c.tail and c.tail.strip():
            out.append(escape(c.tail))
    out.append("</%s>" % tag)


def fault(text, code=-1):
    return ('<fault><faultcode faultType="_error">%d</faultcode><faultstring>%s</faultstring></fault>'
            % (code, escape(text)))


def item_xml(el):
    """A stored item as it was set, with its xsi:type and child elements."""
    out = []
    write_el(el, out)
    return "".join(out)


def base_item(name, t=None, el=None, error=None):
    """An Item with only Item's own members (fault, UCPTname, ...)."""
    parts = ["<Item%s>" % xsi_attr(t)]
    if error:
        parts.append(fault(error))
    if el is not None:
        for f in ITEM_FIELDS:
            for c in el.findall(q(f)):
                write_el(c, parts)
    else:
        parts.append("<UCPTname>%s</UCPTname>" % escape(name or ""))
    parts.append("</Item>")
    return "".join(parts)


def collection(items_xml, faults=0, coll_fault=None):
    return ("<iLonItem><UCPTfaultCount>%d</UCPTfaultCount>%s%s</iLonItem>"
            % (faults, fault(coll_fault) if coll_fault else "", "".join(items_xml)))


# --- operations ------------------------------------------------------------------------------

def requested(coll):
    """(predicates or None, list of (name, Element)) of an Item_Coll request."""
    sel = child_text(coll, "xSelect")
    preds = parse_select(sel) if sel else None
    return preds, [(child_text(i, "UCPTname"), i) for i in coll.findall(q("Item"))]


def selected(preds):
    return [(n, t, el) for n, (t, el) in items.items() if selects(preds, n, t, el)]


def op_list(coll):
    preds = parse_select(child_text(coll, "xSelect"))
    return collection([base_item(n, t, el) for n, t, el in selected(preds)])


def op_get(coll):
    preds, names = requested(coll)
    if not names and preds is not None:
        return collection([item_xml(el) for n, t, el in selected(preds)])
    want = wanted_type(preds) if preds else None
    out, faults = [], 0
    for name, _ in names:
        stored = items.get(name)
        if stored is None or (want is not None and not type_matches(want, stored[0])):
            out.append(base_item(name, error="Item not found: %s" % name))
            faults += 1
        else:
            out.append(item_xml(stored[1]))
    return collection(out, faults)


def op_set(coll):
    out, faults = [], 0
    for el in coll.findall(q("Item")):
        name = child_text(el, "UCPTname")
        if not name:
            out.append(base_item("", error="Item without UCPTname"))
            faults += 1
            continue
        for f in el.findall(q("fault")):
            el.remove(f)
        el.tail = None
        items[name] = (el.get(XSI_TYPE), el)
        out.append(base_item(name))
    return collection(out, faults)


def op_write(coll):
    out, faults = [], 0
    for el in coll.findall(q("Item")):
        name = child_text(el, "UCPTname")
        if name not in items:
            out.append(base_item(name, error="Item not found: %s" % name))
            faults += 1
            continue
        values[name] = (el.findall(q("UCPTvalue")), datetime.now(timezone.utc))
        out.append(base_item(name))
    return collection(out, faults)


def op_read(coll):
    _, names = requested(coll)
    out, faults = [], 0
    for name, _ in names:
        if name not in items:
            out.append(base_item(name, "Dp_Data", error="Item not found: %s" % name))
            faults += 1
            continue
        vals, when = values.get(name, ([], None))
        parts = ['<Item xsi:type="Dp_Data"><UCPTname>%s</UCPTname>' % escape(name)]
        if when is not None:
            parts.append("<UCPTlastUpdate>%s</UCPTlastUpdate>" % when.strftime("%Y-%m-%dT%H:%M:%SZ"))
        if vals:
            for v in vals:
                write_el(v, parts)
        else:
            parts.append("<UCPTvalue></UCPTvalue>")
        parts.append("</Item>")
        out.append("".join(parts))
    return collection(out, faults)


def op_delete(coll):
    preds, names = requested(coll)
    if not names and preds is not None:
        names = [(n, None) for n, _, _ in selected(preds)]
    out, faults = [], 0
    for name, _ in names:
        if items.pop(name, None) is None:
            out.append(base_item(name, error="Item not found: %s" % name))
            faults += 1
        else:
            values.pop(name, None)
            out.append(base_item(name))
    return collection(out, faults)


def op_clear(coll):
    _, names = requested(coll)
    out, faults = [], 0
    for name, _ in names:
        if name not in items:
            out.append(base_item(name, error="Item not found: %s" % name))
            faults += 1
        else:
            values.pop(name, None)
            out.append(base_item(name))
    return collection(out, faults)


def op_invoke(coll):
    _, names = requested(coll)
    return collection([base_item(n) for n, _ in names])


OPERATIONS = {"List": op_list, "Get": op_get, "Set": op_set, "Read": op_read, "Write": op_write,
              "Delete": op_delete, "Clear": op_clear, "InvokeCmd": op_invoke}


def envelope(body):
    return ('<?xml version="1.0" encoding="utf-8"?>'
            '<soap:Envelope xmlns:soap="%s" xmlns:xsi="%s" xmlns:xsd="http://www.w3.org/2001/XMLSchema">'
            '<soap:Body>%s</soap:Body></soap:Envelope>' % (SOAP_NS, XSI_NS, body)).encode("utf-8")


def soap_fault(text):
    return envelope("<soap:Fault><faultcode>soap:Client</faultcode><faultstring>%s</faultstring></soap:Fault>"
                    % escape(text))


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def reply(self, status, data):
        self.send_response(status)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        try:
            root = parse(body)
            soap_body = root.find("{%s}Body" % SOAP_NS)
            request = soap_body[0] if soap_body is not None and len(soap_body) else None
            if request is None or ns_of(request.tag) != MSG_NS or local(request.tag) not in OPERATIONS:
                self.reply(500, soap_fault("Unknown operation"))
                return
            op = local(request.tag)
            coll = request.find(q("iLonItem"))
            if coll is None:
                coll = ET.Element(q("iLonItem"))
            with lock:
                try:
                    result = OPERATIONS[op](coll)
                except BadSelect as e:
                    result = collection([], 1, str(e))
            self.reply(200, envelope('<%sResponse xmlns="%s">%s</%sResponse>' % (op, MSG_NS, result, op)))
        except ET.ParseError as e:
            self.reply(500, soap_fault("Request is not XML: %s" % e))

    def do_GET(self):
        self.reply(404, soap_fault("POST SOAP requests to this address"))

    def log_message(self, fmt, *args):
        sys.stderr.write("ilon-soap: " + (fmt % args) + "\n")


def main():
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8080
    server = ThreadingHTTPServer(("127.0.0.1", port), Handler)
    sys.stderr.write("ilon-soap: listening on 127.0.0.1:%d\n" % port)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == "__main__":
    main()
