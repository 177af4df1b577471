#!/usr/bin/env bash
# Starts Debian's OpenLDAP server (slapd, package `slapd`; `ldap-utils` for ldapadd/ldapsearch) on
# ldap://127.0.0.1:389 with a small directory that stands for the Active Directory the code logs in
# against: dc=neo,dc=local with two users and two groups. memberOf is kept by slapd's memberof
# overlay; `user` and sAMAccountName are Active Directory's names for the class and login attribute.
# Installs nothing; safe to run again (a running server with the directory is left as it is).
set -euo pipefail
dir=${NEO_LDAP_DIR:-/var/lib/neo-ldap}
url=ldap://127.0.0.1:389
base=dc=neo,dc=local
admin=cn=admin,$base
adminpw=neoadmin

if ldapsearch -x -H "$url" -b "$base" -s base "(objectClass=*)" dn >/dev/null 2>&1; then
  exit 0
fi

# The package's own service (ldap:/// with the debconf directory), where apt-get started it,
# holds port 389: this directory takes its place.
if [ -f /run/slapd/slapd.pid ] && kill -0 "$(cat /run/slapd/slapd.pid)" 2>/dev/null; then
  /etc/init.d/slapd stop
fi
if [ -f "$dir/slapd.pid" ] && kill -0 "$(cat "$dir/slapd.pid")" 2>/dev/null; then
  kill "$(cat "$dir/slapd.pid")"
  sleep 1
fi
rm -rf "$dir"
mkdir -p "$dir/db"

cat > "$dir/ad.schema" <<'EOF'
attributetype ( 1.2.840.113556.1.4.221 NAME 'sAMAccountName'
	EQUALITY caseIgnoreMatch SUBSTR caseIgnoreSubstringsMatch
	SYNTAX 1.3.6.1.4.1.1466.115.121.1.15 SINGLE-VALUE )
objectclass ( 1.2.840.113556.1.5.9 NAME 'user' SUP inetOrgPerson STRUCTURAL
	MAY ( sAMAccountName $ distinguishedName ) )
EOF

cat > "$dir/slapd.conf" <<EOF
include /etc/ldap/schema/core.schema
include /etc/ldap/schema/cosine.schema
include /etc/ldap/schema/inetorgperson.schema
include $dir/ad.schema
pidfile $dir/slapd.pid
defaultsearchbase "$base"
modulepath /usr/lib/ldap
moduleload back_mdb
moduleload memberof
database mdb
suffix "$base"
rootdn "$admin"
rootpw $adminpw
directory $dir/db
overlay memberof
access to attrs=userPassword by self write by anonymous auth by * none
access to * by * read
EOF

slapd -h "$url/" -f "$dir/slapd.conf"
for i in $(seq 1 50); do
  ldapsearch -x -H "$url" -b "" -s base "(objectClass=*)" >/dev/null 2>&1 && break
  sleep 0.2
done

ldapadd -x -H "$url" -D "$admin" -w "$adminpw" >/dev/null <<EOF
dn: $base
objectClass: dcObject
objectClass: organization
dc: neo
o: neo

dn: ou=people,$base
objectClass: organizationalUnit
ou: people

dn: ou=groups,$base
objectClass: organizationalUnit
ou: groups

dn: cn=jsmith,ou=people,$base
objectClass: user
cn: jsmith
sn: Smith
givenName: John
sAMAccountName: jsmith
employeeNumber: 1001
mail: jsmith@neo.local
distinguishedName: cn=jsmith,ou=people,$base
userPassword: Secret-1

dn: cn=mlopez,ou=people,$base
objectClass: user
cn: mlopez
sn: Lopez
givenName: Maria
sAMAccountName: mlopez
employeeNumber: 1002
mail: mlopez@neo.local
distinguishedName: cn=mlopez,ou=people,$base
userPassword: Secret-2

dn: cn=Sales,ou=groups,$base
objectClass: groupOfNames
cn: Sales
member: cn=jsmith,ou=people,$base
member: cn=mlopez,ou=people,$base

dn: cn=Managers,ou=groups,$base
objectClass: groupOfNames
cn: Managers
member: cn=jsmith,ou=people,$base
EOF
