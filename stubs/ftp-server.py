"""
The SmartServer's FTP server stand-in: Debian's pyftpdlib, run with its own command line
(python3 ftp-server.py -i 127.0.0.1 -p 21 -w -u ilon -P standin -d <root>), except that SIZE is
answered whatever the transfer type. pyftpdlib refuses SIZE in ASCII mode, and Mono's
FtpWebRequest asks for a file's size (FTP.FileExists) before it sends any TYPE command.
"""
from pyftpdlib.__main__ import main
from pyftpdlib.handlers import FTPHandler

refused_in_ascii = FTPHandler.ftp_SIZE


def ftp_SIZE(self, path):
    kept, self._current_type = self._current_type, 'i'
    try:
        return refused_in_ascii(self, path)
    finally:
        self._current_type = kept


FTPHandler.ftp_SIZE = ftp_SIZE
main()
