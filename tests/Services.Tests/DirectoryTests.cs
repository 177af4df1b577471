using System;
using System.Collections.Generic;
using integradbaccess.util;
using Xunit;

namespace Services.Tests
{
    /// <summary>
    /// Directory login against the OpenLDAP server (slapd) that setup-ldap.sh starts on 127.0.0.1:389
    /// in place of Active Directory. Program builds the path "LDAP://" + WEB_SYS_DOMAINNAME + "." +
    /// WEB_SYS_DOMAINNAMEEXTENSION; here those options are "127.0.0" and "1", this machine.
    /// slapd takes a simple bind with the user's DN where Active Directory also takes the login.
    /// </summary>
    public class DirectoryTests
    {
        const string DomainName = "127.0.0";
        const string DomainNameExtension = "1";
        static readonly string Path = "LDAP://" + DomainName + "." + DomainNameExtension;
        const string John = "cn=jsmith,ou=people,dc=neo,dc=local";

        [Fact]
        public void UserWithTheRightPasswordIsAuthenticatedAndWithAWrongOneIsNot()
        {
            LdapAuthentication adAuth = new LdapAuthentication(Path);
            Assert.True(adAuth.IsAuthenticated(Path, John, "Secret-1"));
            Assert.False(adAuth.IsAuthenticated(Path, John, "Secret-2"));
            Assert.False(adAuth.IsAuthenticated(Path, "cn=nobody,ou=people,dc=neo,dc=local", "Secret-1"));
        }

        [Fact]
        public void GroupsOfTheUserAreListedByTheirFirstName()
        {
            LdapAuthentication adAuth = new LdapAuthentication(Path);
            adAuth.FilterAttribute = "jsmith";
            List<string> groups = new List<string>(adAuth.GetGroups().Split('|'));
            groups.Sort();
            Assert.Equal(new List<string> { "", "Managers", "Sales" }, groups);

            adAuth.FilterAttribute = "mlopez";
            Assert.Equal("Sales|", adAuth.GetGroups());
        }

        [Fact]
        public void DistinguishedNameIsFoundByLoginThenByEmployeeNumber()
        {
            string dn = "LDAP://" + "cn=mlopez,ou=people,dc=neo,dc=local";
            Assert.Equal(dn, LdapAuthentication.GetObjectDistinguishedName("mlopez", Path + "/dc=neo,dc=local"));
            Assert.Equal(dn, LdapAuthentication.GetObjectDistinguishedName("1002", Path + "/dc=neo,dc=local"));
            Assert.Equal("", LdapAuthentication.GetObjectDistinguishedName("nobody", Path + "/dc=neo,dc=local"));
        }
    }
}
