using System;
using System.Collections.Generic;
using Reporters;

namespace BACnetLibrary
{
    internal enum IssueSeverity {Unknown, Cosmetic, ConfuseTools, ReturnErrors, DisruptCommunicationsToDestinationDevice, DisruptCommunicationsToAlldevicesOnNetwork, DisruptCommunicationsToAlldevicesOnBACnetInternetwork, CorruptSite }
    /// <summary>
    /// Class to hold information about documented Issues and versions
    /// </summary>
    class DocumentedIssue
    {
        internal string model;
        internal string version;
        internal string issue;
        internal IssueSeverity severity;

        internal DocumentedIssue(string model, string ver, IssueSeverity severity, string issue)
        {
            this.model = model;
            this.version = ver;
            this.issue = issue;
            this.severity = severity;
        }
    }

    /// <summary>
    /// Class to manage whether a model's firmware version is correct or not
    /// </summary>
    public class VersionCheck
    {
        private static List<DocumentedIssue> knownIssues = null;

        public static bool CheckVersion(string model, string firmwareRevision, out string expectedRevision, out string furtherComment)
        {
            bool result = true; // Assume version is fine
            expectedRevision = null;
            if (knownIssues == null)    // Only do this once per session instance
            {
                knownIssues = new List<DocumentedIssue>();
                knownIssues.Add(new DocumentedIssue("BASRT-B", "2.6.8", IssueSeverity.CorruptSite,"This router incorrectly reflects some broadcasts. (oi00151)"));
                knownIssues.Add(new DocumentedIssue("BASRouterLX", "1.31", IssueSeverity.DisruptCommunicationsToAlldevicesOnNetwork,"This router behaves badly duing Poll-For-Master cycles"));
                knownIssues.Add(new DocumentedIssue("9540", "1.3.11", IssueSeverity.ConfuseTools, "Returns {} instead of {NULL}"));
            }

            // Do nothing if model is null
            if (model == null)
            {
                expectedRevision = null;
                furtherComment = null;
                return true;
            }

            // Issue an immediate alert for bad firmware version
            var result1 = knownIssues.Find(d => d.model.Equals(model) && d.version.Equals(firmwareRevision));
            if (result1 != null)
            {
                furtherComment = "This Firmware Revision: " + result1.issue;
                if (versionList.ContainsKey(model))
                    expectedRevision = versionList[model];
                else
                    Reports.MessageTodo("m0896 - Add version to versionList " + model + ", " + firmwareRevision);
                result = false;   // Wrong version
            }
            else
            {
                furtherComment = null;
            }


            // Issue 'good' firmware version
            if (exceptionsGood.ContainsKey(model))
            {
                // Best to return an indication that a date is good

                if (firmwareRevision.Contains("201") || firmwareRevision.Contains("202"))
                {
                    if (DateTime.Parse(firmwareRevision).CompareTo(DateTime.Parse(exceptionsGood[model])) >= 0)
                    {
                        expectedRevision = null;
                        return true;       // Everything in this session is fine
                    }
                }
                expectedRevision = exceptionsGood[model];
                return false;
            }
            // Reformat into numbers to create a numbers array
            char[] charsToTrim = { '\0' }; // Some text has trailing null characters - strip them
            string[] fw = System.Text.RegularExpressions.Regex.Split(firmwareRevision.TrimEnd(charsToTrim), "\\" + @"D");

            // Test against number version
            if (versionList.ContainsKey(model))
            {
                expectedRevision = versionList[model];

                // Reformat into numbers to create a numbers array
                string[] expVer = System.Text.RegularExpressions.Regex.Split(expectedRevision, "\\" + @"D");
                for (int i = 0; i < Math.Min(fw.Length, expVer.Length); i++)	// For each of the levels of the version string
                {
                    if (!string.IsNullOrEmpty(fw[i]))
                    {
                        try
                        {
                            if (Convert.ToInt32(fw[i]) > Convert.ToInt32(expVer[i]))
                            {
                                result = true;  // Version is greater so by induction the new version is fine
                                break;
                            }
                            else if (Convert.ToInt32(fw[i]) < Convert.ToInt32(expVer[i]))
                            {
                                result = false;
                                break;
                            }
                        }
                        catch
                        {
                            Reports.MessageTodoBecauseSomeoneInTheFieldGotHere("m0887 - model [" + model + "] ver [" + firmwareRevision + "]",null);
                            result = false;
                            break;
                        }
                    }
                }
            }// Known Device Version
            return result;
        }





        /// <summary>
        /// Models of devices for which we know the Last Good version date.
        /// </summary>
        private static Dictionary<string, string> exceptionsGood = new Dictionary<string, string>();


        /// <summary>
        /// A Dictionary to hold all known versions of firmware
        /// </summary>
        private static Dictionary<string, string> versionList = new Dictionary<string, string>()
        {
            // Strings identifying models of devices along with a string for the oldest known, OK, acceptable firmware revision.
            { "ASIC/3-9540", "999" },
            { "9540", "1.3.12" },
            { "BASRT-B", "2.6.8" },
            { "BASRouterLX", "1.31" },
            { "BSSS01", "1.2.9" },
            { "BIU-1000", "2.36" },
            { "FT2A", "FT2A V2.02" },
            { "FT5000 EVB", "0.0" },
            { "GNU", "0.9.0" },
            { "SSBI01", "1.3.20" },
        };   // End of versionList
    }       // Class VersionCheck

}           // Namespace
