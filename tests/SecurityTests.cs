/*
 * Checks the client encryption helpers, the identity and principal types, and the call-context
 * wrapper for a principal. RoundTrip serializes a value with BinaryFormatter and reads it back, to
 * show that a type survives binary serialization. The exception tests use it as well.
 */
using System;
using System.IO;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Threading;
using Melretro.Newsfeed.Shared.Security;
using Xunit;

namespace Melretro.Newsfeed.Shared.Tests
{
    public class SecurityTests
    {
        internal static T RoundTrip<T>(T value)
        {
            var formatter = new BinaryFormatter();
            var stream = new MemoryStream();
            formatter.Serialize(stream, value);
            // The stream is rewound so that deserialization starts at the first byte written.
            stream.Position = 0;
            return (T)formatter.Deserialize(stream);
        }

        [Fact]
        public void EncryptedText_DecryptsWithTheKeyPair_AndNotWithAnotherKey()
        {
            using (var keys = new RSACryptoServiceProvider(1024))
            using (var other = new RSACryptoServiceProvider(1024))
            {
                // Encrypts with only the public key. Decryption must succeed with the same pair's
                // private key and fail with a cryptographic error under another pair's key.
                byte[] cipher = ClientEncryption.EncryptString(keys.ToXmlString(false), "s3cret password");

                Assert.Equal("s3cret password", ClientEncryption.DecryptString(keys.ToXmlString(true), cipher));
                Assert.ThrowsAny<CryptographicException>(() => ClientEncryption.DecryptString(other.ToXmlString(true), cipher));
            }
        }

        [Fact]
        public void Identity_WithoutReader_IsNotAuthenticated_AndACopyTakesTheAccountNamesOfItsSids()
        {
            // Without a reader the identity has no principals and is not authenticated, and
            // AuthenticationType is the name of the auth type enum value.
            var identity = new SQLdmIdentity("ann", SQLdmAuthType.Sql, null);
            Assert.False(identity.IsAuthenticated);
            Assert.Empty(identity.PrincipalNames);
            Assert.Equal("Sql", identity.AuthenticationType);

            // The copy keeps the name and resolves each SID to its account name, and the world SID
            // resolves to Everyone.
            var copy = new SQLdmIdentity(identity, new[] { new SecurityIdentifier("S-1-1-0") });

            Assert.Equal("ann", copy.Name);
            Assert.Equal(new[] { "Everyone" }, copy.PrincipalNames);
            Assert.Single(copy.Principals);
        }

        [Fact]
        public void Principal_MatchesRolesIgnoringCase_AndListsThemAsXml()
        {
            var identity = new SQLdmIdentity(new SQLdmIdentity("ann", SQLdmAuthType.Sql, null), new[] { new SecurityIdentifier("S-1-1-0") });
            var principal = new SQLdmPrincipal(identity);

            // Role checks ignore case, and GetRoleXml puts each principal name in a Role element
            // inside Roles.
            Assert.True(principal.IsInRole("EVERYONE"));
            Assert.False(principal.IsInRole("Administrators"));
            Assert.Contains("<Roles><Role>Everyone</Role></Roles>", principal.GetRoleXml());

            // The wrapper exposes the inner principal's identity as the same instance and passes
            // role checks through to the inner principal.
            var pulse = new PulsePrincipal(principal, 3, 4, "Ann");
            Assert.Same(identity, pulse.Identity);
            Assert.True(pulse.IsInRole("everyone"));
            Assert.False(pulse.IsInRole("Administrators"));
        }

        [Fact]
        public void CallContextData_ReachesAnotherThread_AndSurvivesSerialization()
        {
            var principal = new PulsePrincipal(new GenericPrincipal(new GenericIdentity("ann"), new[] { "ops" }), 3, 4, "Ann");
            // The data is stored under a named slot and then read from a newly started thread,
            // which must see the same instance.
            CallContext.SetData("principal", new LogicalCallContextData(principal));
            try
            {
                object seen = null;
                var thread = new Thread(() => seen = CallContext.GetData("principal"));
                thread.Start();
                thread.Join();
                Assert.Same(principal, ((LogicalCallContextData)seen).Principal);

                // A binary round trip keeps the user id, the identity name and the roles of the
                // wrapped generic principal.
                var copy = (PulsePrincipal)RoundTrip(new LogicalCallContextData(principal)).Principal;
                Assert.Equal(3, copy.PulseUserId);
                Assert.Equal("ann", copy.Identity.Name);
                Assert.True(copy.IsInRole("ops"));
            }
            finally
            {
                // Freeing the slot in finally keeps the principal from reaching later tests on
                // this thread.
                CallContext.FreeNamedDataSlot("principal");
            }
        }
    }
}
