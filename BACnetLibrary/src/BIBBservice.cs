/*
 * Describes one BACnet service with initiate and execute flags, client and server requirement
 * flags, an optional last revision and a comment. The class has two kinds of equality. Its own
 * Equals and GetHashCode compare only the service, so collections count two entries with the same
 * service as duplicates. BIBBserviceEqualityHelper also requires the same initiate and execute
 * flags.
 */
using System;
using System.Collections.Generic;

namespace BACnetLibrary
{
    [Serializable]
    public class BIBBservice : IEquatable<Object>
    {
        public bool requiredForClient;
        public bool requiredForServer;
        public bool initiate;
        public bool execute;

        public BACnetEnums.SERVICES_SUPPORTED service;
        public String comment;

        public int? lastRevision;

        BIBBservice() { }

        public BIBBservice(BACnetEnums.SERVICES_SUPPORTED svc, bool initiate = false, bool execute = false, int? lastRevision = null, string comment = null)
        {
            // At least one of initiate or execute must be true, so a service that neither
            // initiates nor executes is rejected as a programming error.
            if (!initiate && !execute)
                throw new BaseLibrary.ProgrammingException("m0365_One or the other needs to be set to true");
            
            this.lastRevision = lastRevision;
            service = svc;
            this.initiate = initiate;
            this.execute = execute;
            if (this.comment != null && comment != null )
                Reporters.Reports.MessageTodo("m1943 - Time to add a list to allow multiple comments.");
            this.comment = comment;
        }

        public override string ToString()
        {
            return BACnetEnums.EnumToDescription(service);
        }

        public override bool Equals(Object obj)
        {
            if (!(obj is BIBBservice))
                return false;

            // Only the service enum is compared; flags, revision and comment are ignored, which
            // keeps this consistent with GetHashCode below.
            return this.service == ((BIBBservice)obj).service;
        }

        public override int GetHashCode()
        {
            return service.GetHashCode();
        }
    }

    //Helper class
    public class BIBBserviceEqualityHelper : IEqualityComparer<BIBBservice>
    {
        public bool Equals(BIBBservice x, BIBBservice y)
        {
            if (x.service != y.service)
                return (false);
            if (x.execute != y.execute)
                return (false);
            if (x.initiate != y.initiate)
                return (false);
            return (true);
        }

        /// <summary>
        /// Hashing on the service alone is consistent with Equals above, because objects this
        /// comparer counts as equal always share a service.
        /// </summary>
        public int GetHashCode(BIBBservice obj)
        {
            return obj.service.GetHashCode();
        }
    }
}
