#!/usr/bin/env bash
# Stand-in for Windows sign-in (Integrated Security): a throwaway MIT Kerberos realm from Debian's
# krb5-kdc, krb5-admin-server and krb5-user, in a temporary folder, with its KDC on a loopback port,
# a user with a ticket, and the service principals of the SQL Server stand-in on the given port.
# It prints the variables that a client needs; use it as: eval "$(stubs/kerberos/start.sh 14330)"
set -euo pipefail
port=${1:?usage: start.sh SQL_SERVER_STAND_IN_PORT}
realm=STANDIN.TEST
dir=$(mktemp -d /tmp/kerberos-standin.XXXXXX)
kdc_port=$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')

cat > "$dir/krb5.conf" <<CONF
[libdefaults]
    default_realm = $realm
    dns_lookup_kdc = false
    dns_lookup_realm = false
    rdns = false
    dns_canonicalize_hostname = false
[realms]
    $realm = {
        kdc = 127.0.0.1:$kdc_port
    }
[domain_realm]
    localhost = $realm
    127.0.0.1 = $realm
CONF
cat > "$dir/kdc.conf" <<CONF
[kdcdefaults]
    kdc_ports = $kdc_port
    kdc_tcp_ports = $kdc_port
[realms]
    $realm = {
        database_name = $dir/principal
        key_stash_file = $dir/stash
        acl_file = $dir/kadm5.acl
    }
[logging]
    kdc = FILE:$dir/kdc.log
CONF
touch "$dir/kadm5.acl"

export KRB5_CONFIG="$dir/krb5.conf" KRB5_KDC_PROFILE="$dir/kdc.conf" KRB5CCNAME="FILE:$dir/ccache"
kdb5_util create -s -r "$realm" -P "stand-in master key" >/dev/null 2>&1
kadmin.local -q "addprinc -pw tester-password tester" >/dev/null 2>&1
for host in localhost 127.0.0.1; do
    kadmin.local -q "addprinc -randkey MSSQLSvc/$host:$port" >/dev/null 2>&1
done
krb5kdc -P "$dir/kdc.pid"
echo tester-password | kinit tester >/dev/null

echo "export KRB5_CONFIG=$KRB5_CONFIG"
echo "export KRB5_KDC_PROFILE=$KRB5_KDC_PROFILE"
echo "export KRB5CCNAME=$KRB5CCNAME"
echo "export KRB5_STANDIN_DIR=$dir"
