/*
 * The Page Browser's pages: their order, the current page, and the page file (*.bbpv), an XML
 * list of pages, each with its name, its picture's file and its watched properties (as in a grid
 * file). While the Page Browser is open only the current page's thread runs; changing the current
 * page moves it, and ShutDown (the browser closing) stops it. The pages stay for the next opening.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using BACnetLibrary;

namespace BACnet_Browser_Baseline
{
    /// <summary>
    /// One page as the page file stores it; the fields are public so XmlSerializer writes and reads
    /// them, and knownProperties is a copy taken when saving.
    /// </summary>
    public class SavedPage
    {
        public string pageName;
        public string pageImageFile;
        public List<KnownProperty> knownProperties;
    }

    public static class DeviceBrowserManager
    {
        /// <summary>
        /// Non-null only while the Page Browser is open; SetCurrentPage starts a page's thread only
        /// then, ShutDown clears it, and CancelPageBrowserPopUp closes once it is set.
        /// </summary>
        public static PageBrowser pageBrowserForm;
        /// <summary>
        /// Set by every DevicePage constructor; LoadAllPages builds the pages it reads with it.
        /// </summary>
        public static BACnetManager bacnetManager;

        /// <summary>
        /// The list is also the lock for its own changes; currentPage is read and written outside
        /// that lock.
        /// </summary>
        static List<DevicePage> pages = new List<DevicePage>();
        static DevicePage currentPage;

        public static void Initialize()
        {
            lock (pages)
                if (currentPage == null)
                    currentPage = pages.FirstOrDefault();
        }

        public static DevicePage GetCurrentPage()
        {
            return currentPage;
        }

        public static IEnumerable<DevicePage> GetPages()
        {
            lock (pages)
                return pages.ToList();
        }

        /// <summary>
        /// Whether the current page may take the name (keeping its own name is allowed).
        /// </summary>
        public static bool PageNameAvailable(string name)
        {
            // The current page is skipped, so it may keep its own name; null or empty is never
            // available.
            lock (pages)
                return !String.IsNullOrEmpty(name) && !pages.Any(p => p != currentPage && p.pageName == name);
        }

        public static void AddDevicePage(DevicePage page)
        {
            lock (pages)
                pages.Add(page);
            // Only the first page added becomes current by this path; later pages wait until
            // stepped to.
            if (currentPage == null)
            {
                SetCurrentPage(page);
                if (pageBrowserForm != null)
                    pageBrowserForm.DisplayPage(page);
            }
        }

        public static void SetCurrentPage(DevicePage page)
        {
            // Setting the page that is already current does not stop its thread.
            if (currentPage != null && currentPage != page)
                currentPage.StopThread();
            currentPage = page;
            if (currentPage != null && pageBrowserForm != null)
                currentPage.StartThread();
        }

        public static DevicePage GetNextPage()
        {
            return StepPage(+1);
        }

        public static DevicePage GetLastPage()
        {
            return StepPage(-1);
        }

        static DevicePage StepPage(int step)
        {
            DevicePage page;
            lock (pages)
            {
                if (pages.Count == 0)
                    return null;
                // Adding Count keeps the dividend non-negative before the modulo; with 3 pages, +1
                // from index 2 gives (2+1+3)%3 = 0 and -1 from index 0 gives 2. If the current
                // page is not in the list (IndexOf -1), +1 lands on index 0 and -1 on index 1.
                page = pages[(pages.IndexOf(currentPage) + step + pages.Count) % pages.Count];
            }
            // Called outside the lock, so a page's thread is stopped and started without holding
            // pages.
            SetCurrentPage(page);
            return page;
        }

        public static void RemoveCurrentPage()
        {
            DevicePage next;
            lock (pages)
            {
                int index = pages.IndexOf(currentPage);
                if (index < 0)
                    return;
                pages.RemoveAt(index);
                // The page that slid into the removed slot, or the new last one; removing C from
                // A,B,C gives min(2,1) = 1, so B. SetCurrentPage then stops the removed page's
                // thread.
                next = pages.Count == 0 ? null : pages[Math.Min(index, pages.Count - 1)];
            }
            SetCurrentPage(next);
        }

        public static void CreateNewPageFromMainFormGridView(string name, DevicePage mainFormPage)
        {
            DevicePage page = mainFormPage.Clone(bacnetManager, name);
            if (page == null)
            {
                MessageBox.Show(new Form { TopMost = true }, "A page with this name already exists. Please try another name", "New Page View", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            AddDevicePage(page);
            SetCurrentPage(page);
            if (pageBrowserForm != null)
                pageBrowserForm.DisplayPage(page);
        }

        public static void SaveAllPages(string fileName)
        {
            List<SavedPage> saved = new List<SavedPage>();
            // Each list is locked while copied, since a page's worker walks it under the same
            // lock; GetPages returns a copy, so pages itself is not held.
            foreach (DevicePage page in GetPages())
                lock (page.knownPropertyList2)
                    saved.Add(new SavedPage { pageName = page.pageName, pageImageFile = page.pageImageFile, knownProperties = page.knownPropertyList2.ToList() });
            using (StreamWriter writer = new StreamWriter(fileName))
                new XmlSerializer(typeof(List<SavedPage>)).Serialize(writer, saved);
        }

        /// <summary>
        /// Replaces the pages with those of the file; the first becomes the current page.
        /// </summary>
        public static void LoadAllPages(string fileName)
        {
            List<SavedPage> saved;
            // The file is read before anything is cleared, so a file that fails to deserialize
            // throws and leaves the pages as they were.
            using (StreamReader reader = new StreamReader(fileName))
                saved = (List<SavedPage>)new XmlSerializer(typeof(List<SavedPage>)).Deserialize(reader);

            // Stops the current page's thread before its page is dropped.
            SetCurrentPage(null);
            lock (pages)
                pages.Clear();
            foreach (SavedPage s in saved)
            {
                DevicePage page = new DevicePage(bacnetManager);
                page.Initialize(s.pageName);
                // A missing picture file leaves the page without a picture rather than failing the
                // load.
                if (File.Exists(s.pageImageFile))
                    page.SetDeviceImage(s.pageImageFile);
                foreach (KnownProperty kp in s.knownProperties)
                    page.AddKnownProperty(kp);
                lock (pages)
                    pages.Add(page);
            }
            SetCurrentPage(GetPages().FirstOrDefault());
        }

        public static void ShutDown()
        {
            // The pages and the current page are kept, so the next opening can restart that page's
            // thread.
            if (currentPage != null)
                currentPage.StopThread();
            pageBrowserForm = null;
        }
    }
}
