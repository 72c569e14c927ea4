/*
 * Wraps an SQLdmIdentity to answer role checks and to write its account names as XML. An identity
 * with IsSQLdmAdmin passes every role check and gets null instead of XML; any other identity is
 * checked against its PrincipalNames.
 */
using System;
using System.Xml;
using System.Security.Principal;
using System.Text;

namespace Melretro.Newsfeed.Shared.Security
{
    [Serializable]
    public class SQLdmPrincipal : IPrincipal
    {
        #region fields
        SQLdmIdentity identity;
        #endregion

        /// <summary>
        /// Identity (and Authentication) ctor
        /// </summary>
        /// <param name="identity">SQLdm Identity</param>
        public SQLdmPrincipal(SQLdmIdentity identity)
        {
            this.identity = identity;
        }

        #region IPrincipal Members
        /// <summary>
        /// Matching ignores case using the invariant culture, so "domain\dba" matches "DOMAIN\DBA".
        /// A null role throws once there is any name to compare.
        /// </summary>
        public bool IsInRole(string role)
        {
            if (identity.IsSQLdmAdmin)
            {
                return true;
            }
            foreach (string s in identity.PrincipalNames)
            {
                if (role.Equals(s, StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A null return means the admin case; a non-admin with no names gets an empty Roles
        /// element instead.
        /// </summary>
        public string GetRoleXml()
        {
            if (identity.IsSQLdmAdmin)
            {
                return null;
            }
            StringBuilder sb = new StringBuilder();
            // Disposing the writer flushes it, so sb is read only after the using block. Output
            // looks like <?xml version="1.0" encoding="utf-16"?><Roles><Role>A</Role></Roles>,
            // because a StringBuilder target is UTF-16.
            using (XmlWriter xw = XmlWriter.Create(sb))
            {
                xw.WriteStartDocument();

                xw.WriteStartElement(@"Roles");
                foreach (string name in identity.PrincipalNames)
                {
                    xw.WriteStartElement(@"Role");
                    xw.WriteValue(name);
                    xw.WriteEndElement();
                }
                xw.WriteEndElement();

                xw.WriteEndDocument();
            }
            return sb.ToString();
        }

        public IIdentity Identity
        {
            get { return identity; }
        }
        #endregion

    }
}
