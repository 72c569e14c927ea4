/*
 * PulsePrincipal wraps an authenticated principal, adds a user id, a user name and an
 * authenticating application id, and forwards Identity and IsInRole to the wrapped principal.
 * SQLdmIdentity holds a name, an authentication type, three permission flags and a map from
 * account names to binary SIDs. That map is filled from repository query results, from a
 * WindowsIdentity's user and group SIDs, or from a new SID set applied to an existing identity. In
 * that last case the map falls back to a copy of the source's map whenever the new set is empty or
 * any entry fails.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security.Principal;
using System.Text;
using System.Data.SqlTypes;
using System.Collections.Generic;

namespace Melretro.Newsfeed.Shared.Security
{
    /// <summary>
    /// All fields are readonly, so the values cannot change after construction. Identity and
    /// IsInRole dereference the wrapped principal, so a null principal throws
    /// NullReferenceException there.
    /// </summary>
    [Serializable]
    public sealed class PulsePrincipal : System.Security.Principal.IPrincipal
    {
        readonly IPrincipal authenticatedPrincipal;
        readonly int pulseUserId;
        readonly int authApplicationId;
        readonly string pulseUserName;

        public PulsePrincipal(IPrincipal principal, int userId, int authApplId, string name)
        {
            authenticatedPrincipal = principal;
            pulseUserId = userId;
            pulseUserName = name;
            authApplicationId = authApplId;
        }

        /// <summary>
        /// Internal Pulse Database Identifier for the User
        /// </summary>
        public int PulseUserId
        {
            get { return pulseUserId; }
        }
        
        /// <summary>
        /// User name in Pulse if user is associated with pulse
        /// </summary>
        public string PulseUserName
        {
            get { return pulseUserName; }
        }

        /// <summary>
        /// Authenticating Application Id in Pulse
        /// </summary>
        public int AuthenticatingApplicationId
        {
            get { return authApplicationId; }
        }

        /// <summary>
        /// Authenticated Principal
        /// </summary>
        public IPrincipal AuthenticatedPrincipal
        {
            get { return authenticatedPrincipal; }
        }

        #region Implementation of IPrincipal

        /// <summary>
        /// Identity
        /// </summary>
        public System.Security.Principal.IIdentity Identity
        {
            get { return authenticatedPrincipal.Identity; }
        }

        public bool IsInRole(string role)
        {
            return authenticatedPrincipal.IsInRole(role);
        }
        #endregion
    }

    /// <summary>
    /// An identity whose role data is the sidmap. SQLdmPrincipal reads it through IsSQLdmAdmin and
    /// PrincipalNames.
    /// </summary>
    [Serializable]
    public class SQLdmIdentity : IIdentity
    {
        #region fields
        private string                      name;
        private bool                        authenticated;
        private SQLdmAuthType               authType;
        /// <summary>
        /// Keys are account names and values are the binary SID bytes; PrincipalNames and
        /// Principals return copies of the keys and the values.
        /// </summary>
        private Dictionary<string, byte[]>  sidmap;
        /// <summary>
        /// Only sqldmadmin has a public getter; secenabled and sysadmin are carried into copies
        /// through the third constructor.
        /// </summary>
        private bool                        secenabled;
        private bool                        sqldmadmin;
        private bool                        sysadmin;
        #endregion

        /// <summary>
        /// Identity (and Authentication) ctor
        /// </summary>
        /// <param name="name">Name of the Identity / Username</param>
        /// <param name="authType">Authentication type of the Identity.</param>
        /// <param name="reader">Authentication results from the Repository Database</param>
        public SQLdmIdentity(string name, SQLdmAuthType authType, SqlDataReader reader)
        {
            this.name = name;
            this.authType = authType;
            authenticated = true;
            sidmap        = new Dictionary<string, byte[]>();

            // A null reader leaves the identity unauthenticated, with all flags false and an empty
            // map.
            if (reader==null)
            {
                authenticated=false;
            }
            else
            {
                authenticated = true;
                // Load expects the first result set's first row to hold three booleans and an int;
                // the next result set holds rows of account name and SID bytes.
                Load(reader);
            }
        }

        /// <summary>
        /// Identity (and Authentication) ctor for Windows Integrated
        /// </summary>
        /// <param name="identity"></param>
        public SQLdmIdentity(WindowsIdentity identity, bool isSecEnabled, bool isSqldmAdmin, bool isSysAdmin)
        {
            name          = identity.Name;
            authenticated = true;
            authType      = SQLdmAuthType.Windows;
            sidmap        = new Dictionary<string, byte[]>();
            secenabled    = isSecEnabled;
            sqldmadmin    = isSqldmAdmin;
            sysadmin      = isSysAdmin;

            Load(identity);
			
        }
        
        /// <summary>
        /// sidmap is not set here; UpdateSids always assigns it, either to a new map or to a copy
        /// of identity.sidmap.
        /// </summary>
        public SQLdmIdentity(SQLdmIdentity identity, SecurityIdentifier[] sids)
        {
            name              = identity.name;
            authType          = identity.authType;
            authenticated     = identity.IsAuthenticated;
            secenabled        = identity.secenabled;
            sqldmadmin        = identity.sqldmadmin;
            sysadmin          = identity.sysadmin;

            UpdateSids(sids, identity.sidmap);
        }

        #region methods
        private void Load(WindowsIdentity identity)
        {
            List<SecurityIdentifier> sidList = new List<SecurityIdentifier>();
            // The user SID comes first and the group SIDs follow.
            sidList.Add(identity.User);
            foreach (SecurityIdentifier sid in identity.Groups)
            {
                sidList.Add(sid);
            }

            // Here oldSids is the empty map made in the constructor, so any failure leaves this
            // identity with no entries.
            UpdateSids(sidList.ToArray(), sidmap);
        }

        /// <summary>
        /// Example: with three SIDs where the second cannot be translated, the first is added, the
        /// flag is set, and the third is still processed. The whole new map is then replaced by a
        /// copy of oldSids, discarding all new entries.
        /// </summary>
        private void UpdateSids(SecurityIdentifier[] sids, Dictionary<string, byte[]> oldSids)
        {
            bool restoreOldSids = false;
            if (sids != null && sids.Length > 0)
            {
                sidmap = new Dictionary<string, byte[]>();

                foreach (SecurityIdentifier sid in sids)
                {
                    try
                    {
                        // Translate throws for a SID with no account mapping, and Add throws for a
                        // repeated name; the catch below handles both cases.
                        NTAccount account = (NTAccount)sid.Translate(typeof(NTAccount));
                        string     name   = account.Value;
                        // An empty name is skipped without setting the restore flag.
                        if (!String.IsNullOrEmpty(name))
                        {
                            byte[] bsid = new byte[sid.BinaryLength];
                            sid.GetBinaryForm(bsid, 0);
                            sidmap.Add(name, bsid);
                        }
                    }
                    catch (Exception)
                    {
                        restoreOldSids = true;
                    }
                }
            }
            else
            {
                restoreOldSids = true;
            }
            if (restoreOldSids)
            {
                this.sidmap = new Dictionary<string, byte[]>(oldSids);
            }
        }
        private void Load(SqlDataReader reader)
        {
            // With no first row the flags stay false and the map stays empty, while authenticated
            // remains true.
            if (reader.Read())
            {
                secenabled    = reader.GetBoolean(0);
                sysadmin      = reader.GetBoolean(1);
                sqldmadmin    = reader.GetBoolean(2);
                // The value is read and discarded; the call still throws if column 3 is not an
                // int.
                reader.GetInt32(3);
                if (reader.NextResult())
                {
                    while(reader.Read())
                    {
                        string accountName = reader.GetString(0);
                        SqlBytes sqlBytes = reader.GetSqlBytes(1);
                        // When an account name repeats, the first SID is kept.
                        if (!sidmap.ContainsKey(accountName))
                        {
                            sidmap.Add(accountName, sqlBytes.Value);
                        }
                    }
                }
            }
        }
        #endregion

        #region IIdentity Members

        public string AuthenticationType
        {
            // Returns the enum member's name, e.g. "Windows" for the Windows constructor.
            get { return authType.ToString(); }
        }

        public bool IsAuthenticated
        {
            get { return authenticated; }
        }

        public string Name
        {
            get { return name; }
        }
        #endregion

        public bool IsSQLdmAdmin
        {
            get { return sqldmadmin; }
        }

        public string[] PrincipalNames
        {
            get
            {
                string[] keys = new string[sidmap.Count];
                // Each call builds a new array. Dictionary keeps keys and values in matching
                // order, so index i here pairs with index i of Principals for the same unchanged
                // map.
                sidmap.Keys.CopyTo(keys,0);
                return keys;
            }
        }

        public byte[][] Principals
        {
            get
            {
                // The outer array is new, but the inner byte arrays are the same objects stored in
                // the map.
                byte[][] sids = new byte[sidmap.Count][];
                sidmap.Values.CopyTo(sids, 0);
                return sids;
            }
        }
    }
}
