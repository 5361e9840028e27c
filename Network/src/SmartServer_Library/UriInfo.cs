namespace SmartServer_Library
{
    // This class holds informationn about a file we want to upload
    public class UriInfo
    {
        public string filePath;
        public string ftpPath;
        public string username;
        public string password;

        public UriInfo(string filePath, string ftpPath, string username, string password)
        {
            this.filePath = filePath;
            this.ftpPath = ftpPath;
            this.username = username;
            this.password = password;
        }
    }
}
