Stand-in for the gateway app image file #9FFC8F4700060400[5].UFPTBACnetS20.app, version 2.1.0, as the downloads web site of stubs/start-stand-ins.sh serves it.
The installer downloads it, checks it against BACnetApp.md5 and uploads it to the SmartServer FTP stand-in.
