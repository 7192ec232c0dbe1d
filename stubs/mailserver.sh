#!/bin/bash
# Stand-in for the mail servers (GoDaddy, Gmail, G Suite, Yahoo, Outlook.com, any IMAP server):
# Debian's Dovecot on 127.0.0.1:993 (imaps), its certificate from a local CA that the machine and
# Mono trust, the providers' IMAP host names pointed at 127.0.0.1 in /etc/hosts, and test accounts:
#   owner@example.com / ownerpass   GoDaddy source: INBOX, Sent, Drafts, Archive (28), Projects, Projects/2024,
#                                   Undated (a message without a Date header)
#   backup@gmail.com, backup@yahoo.com, backup@outlook.com, backup@example.org / backuppass   empty targets
# Run as root; each run resets the mailboxes and (re)starts Dovecot. Re-running is safe.
set -e
export LC_ALL=C
STATE=/var/lib/mailserver-stub
CONF=$STATE/dovecot.conf
HOSTS="imap.secureserver.net imap.europe.secureserver.net imap.asia.secureserver.net imap.gmail.com
 imap.mail.yahoo.com imap-mail.outlook.com mail.example.org"
OWNER=owner@example.com
TARGETS="backup@gmail.com backup@yahoo.com backup@outlook.com backup@example.org"

# 1. Packages, installed only when missing.
missing=""
for p in dovecot-imapd openssl ca-certificates ca-certificates-mono; do
  dpkg -s "$p" 2>/dev/null | grep -q '^Status: .* installed' || missing="$missing $p"
done
if [ -n "$missing" ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq --no-install-recommends $missing
fi
id vmail >/dev/null 2>&1 || useradd -r -U -d "$STATE/mail" -s /usr/sbin/nologin vmail
mkdir -p "$STATE"; chmod 755 "$STATE"

# 2. Local CA (kept between runs) and the server certificate it signs.
cd "$STATE"
if [ ! -s ca.key ] || [ ! -s ca.crt ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -keyout ca.key -out ca.crt -days 3650 -sha256 \
    -subj "/CN=Mail server stub local CA" -addext "basicConstraints=critical,CA:TRUE" \
    -addext "keyUsage=critical,keyCertSign,cRLSign" 2>/dev/null
  rm -f server.crt
fi
renew=""
[ -s server.key ] && [ -s server.crt ] || renew=1
[ -n "$renew" ] || openssl verify -CAfile ca.crt server.crt >/dev/null 2>&1 || renew=1
[ -n "$renew" ] || openssl x509 -in server.crt -noout -checkend 2592000 >/dev/null || renew=1
for h in $HOSTS localhost; do
  [ -n "$renew" ] || openssl x509 -in server.crt -noout -checkhost "$h" | grep -q 'does match' || renew=1
done
if [ -n "$renew" ]; then
  san="DNS:localhost,IP:127.0.0.1"; for h in $HOSTS; do san="$san,DNS:$h"; done
  openssl req -newkey rsa:2048 -nodes -keyout server.key -out server.csr -subj "/CN=imap.secureserver.net" 2>/dev/null
  printf 'subjectAltName=%s\nbasicConstraints=CA:FALSE\nkeyUsage=critical,digitalSignature,keyEncipherment\nextendedKeyUsage=serverAuth\n' \
    "$san" > server.ext
  openssl x509 -req -in server.csr -CA ca.crt -CAkey ca.key -CAcreateserial -days 825 -sha256 \
    -extfile server.ext -out server.crt 2>/dev/null
  rm -f server.csr server.ext
fi
chmod 600 ca.key server.key

# 3. Trust the CA: the system store, and Mono's (the ca-certificates-mono hook runs cert-sync).
hash=$(openssl x509 -in ca.crt -noout -subject_hash)
fp=$(openssl x509 -in ca.crt -noout -fingerprint -sha256)
mono_has() { [ -f /usr/share/.mono/new-certs/Trust/$hash.0 ] &&
  [ "$(openssl x509 -in /usr/share/.mono/new-certs/Trust/$hash.0 -noout -fingerprint -sha256)" = "$fp" ]; }
LOCAL=/usr/local/share/ca-certificates/mailserver-stub-ca.crt
if ! cmp -s ca.crt "$LOCAL" || ! grep -qF "$(sed -n 2p ca.crt)" /etc/ssl/certs/ca-certificates.crt || ! mono_has; then
  cp ca.crt "$LOCAL"
  update-ca-certificates >/dev/null 2>&1
  mono_has || cert-sync --quiet /etc/ssl/certs/ca-certificates.crt >/dev/null
  mono_has || { echo "mailserver.sh: Mono does not trust $STATE/ca.crt" >&2; exit 1; }
fi

# 4. Host names -> 127.0.0.1 (appended once; /etc/hosts may be a bind mount, so no sed -i).
add=""
for h in $HOSTS; do grep -Eq "^127\.0\.0\.1[[:space:]](.*[[:space:]])?${h//./\\.}([[:space:]]|$)" /etc/hosts || add="$add $h"; done
[ -z "$add" ] || echo "127.0.0.1$add   # mailserver-stub" >> /etc/hosts

# 5. Stop a running Dovecot (pid file, no systemd here).
pidf=/run/dovecot/master.pid
if [ -f $pidf ] && kill -0 "$(cat $pidf)" 2>/dev/null; then
  pid=$(cat $pidf); kill "$pid"
  for i in $(seq 100); do kill -0 "$pid" 2>/dev/null || break; sleep 0.1; done
fi

# 6. Dovecot's own config (Debian's /etc/dovecot is left as it is).
ssl_dh=""; [ -f /usr/share/dovecot/dh.pem ] && ssl_dh="ssl_dh = </usr/share/dovecot/dh.pem"
cat > "$CONF" <<EOF
protocols = imap
listen = 127.0.0.1
base_dir = /run/dovecot
log_path = $STATE/dovecot.log
ssl = required
ssl_cert = <$STATE/server.crt
ssl_key = <$STATE/server.key
$ssl_dh
ssl_min_protocol = TLSv1.2
disable_plaintext_auth = yes
auth_mechanisms = plain login
auth_username_format = %Lu
first_valid_uid = $(id -u vmail)
passdb {
  driver = passwd-file
  args = scheme=PLAIN $STATE/users
}
userdb {
  driver = passwd-file
  args = $STATE/users
}
mail_location = maildir:~/Maildir:LAYOUT=fs
auth_failure_delay = 0
auth_verbose = yes
namespace inbox {
  inbox = yes
  separator = /
  mailbox Sent {
    special_use = \\Sent
  }
  mailbox Drafts {
    special_use = \\Drafts
  }
  mailbox Archive {
    special_use = \\Archive
  }
}
service imap-login {
  inet_listener imap {
    port = 0
  }
  inet_listener imaps {
    address = 127.0.0.1
    port = 993
    ssl = yes
  }
}
EOF
uid=$(id -u vmail):$(id -g vmail)
{ echo "$OWNER:{PLAIN}ownerpass:$uid::$STATE/mail/$OWNER"
  for u in $TARGETS; do echo "$u:{PLAIN}backuppass:$uid::$STATE/mail/$u"; done; } > users
chown root:dovecot users; chmod 640 users

# 7. Mailboxes: targets empty, the source seeded with maildir files whose mtime is their Date.
rm -rf "$STATE/mail"
for u in $TARGETS; do mkdir -p "$STATE/mail/$u/Maildir/"{cur,new,tmp}; done
M=$STATE/mail/$OWNER/Maildir
PNG=iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==
n=0
# msg FOLDER "YYYY-MM-DD HH:MM" FROM TO SUBJECT KIND(plain|html|attach|inline) [CC]
msg() {
  n=$((n + 1))
  local dir=$M t=$(date -u -d "$2 UTC" +%s) b="=_stub_$n" f sub=cur fl=":2,S"
  [ "$1" = INBOX ] || dir="$M/$1"
  [ "$1" != INBOX ] || [ $((n % 2)) = 0 ] || { sub=new; fl=""; }
  mkdir -p "$dir"/{cur,new,tmp}
  f="$dir/$sub/$t.M${n}P$$.stub$fl"
  {
    printf 'From: %s\nTo: %s\n' "$3" "$4"
    [ -z "$7" ] || printf 'Cc: %s\n' "$7"
    printf 'Subject: %s\nDate: %s\nMessage-ID: <stub%d.%d@example.com>\nMIME-Version: 1.0\n' \
      "$5" "$(date -u -d "@$t" -R)" "$n" "$t"
    case $6 in
      plain) printf 'Content-Type: text/plain; charset=utf-8\n\nHello,\n\n%s: see the details below.\nMessage %d.\n\nRegards\n' "$5" "$n" ;;
      html) printf 'Content-Type: text/html; charset=utf-8\n\n<html><body><h1>%s</h1><p>Message <b>%d</b>, in HTML.</p></body></html>\n' "$5" "$n" ;;
      attach) printf 'Content-Type: multipart/mixed; boundary="%s"\n\n--%s\nContent-Type: text/plain; charset=utf-8\n\n%s: the file is attached.\n\n--%s\nContent-Type: text/plain; name="notes-%d.txt"\nContent-Disposition: attachment; filename="notes-%d.txt"\nContent-Transfer-Encoding: base64\n\n%s\n--%s--\n' \
        "$b" "$b" "$5" "$b" "$n" "$n" "$(printf '%s\nline 2 of the attached file %d\n' "$5" "$n" | base64 -w 76)" "$b" ;;
      inline) printf 'Content-Type: multipart/related; boundary="%s"; type="text/html"\n\n--%s\nContent-Type: text/html; charset=utf-8\n\n<html><body><p>%s</p><img src="cid:img%d@example.com" alt="dot"></body></html>\n\n--%s\nContent-Type: image/png; name="dot.png"\nContent-Disposition: inline; filename="dot.png"\nContent-ID: <img%d@example.com>\nContent-Transfer-Encoding: base64\n\n%s\n--%s--\n' \
        "$b" "$b" "$5" "$n" "$b" "$n" "$PNG" "$b" ;;
    esac
  } > "$f"
  touch -d "@$t" "$f"
}
A='"Alice Smith" <alice@example.net>'; B=bob@example.com; C='Carol <carol@example.org>'; O="Owner <$OWNER>"
msg INBOX "2024-11-04 09:15" "$A" "$O" "Quarterly report" plain
msg INBOX "2024-11-12 14:02" "$B" "$O, $C" "Meeting notes" html "$A"
msg INBOX "2024-11-20 08:47" "$C" "$O" "Invoice 42" attach
msg INBOX "2024-12-02 17:30" "$A" "$O" "Team photo" inline
msg INBOX "2024-12-09 11:05" "$B" "$O" "Lunch on Friday?" plain
msg Sent "2024-10-03 10:00" "$O" "$A" "Re: Quarterly report" plain
msg Sent "2024-10-15 16:20" "$O" "$B, $C" "Agenda" html
msg Sent "2024-11-21 09:10" "$O" "$C" "Re: Invoice 42" attach
msg Drafts "2024-12-10 19:45" "$O" "$B" "Draft: budget" plain
msg Drafts "2024-12-11 07:30" "$O" "$A, $B" "Draft: offsite" html
from=("$A" "$B" "$C"); subj=("Quarterly report" "Meeting notes" "Invoice 42" "Status update"); kind=(plain html attach inline plain)
for i in $(seq 28); do
  msg Archive "$(printf '2024-%02d-%02d %02d:%02d' $(((i - 1) % 9 + 1)) $((i % 28 + 1)) $((8 + i % 10)) $((i * 7 % 60)))" \
    "${from[i % 3]}" "$O" "${subj[i % 4]} #$i" "${kind[i % 5]}"
done
msg Projects "2024-05-06 09:00" "$B" "$O" "Project kickoff" plain "$A"
msg Projects "2024-06-14 13:40" "$A" "$O, $B" "Design review" html
msg Projects "2024-07-22 15:15" "$C" "$O" "Estimate" attach
msg Projects/2024 "2024-08-01 10:30" "$A" "$O" "Milestone 1" inline
msg Projects/2024 "2024-09-09 12:00" "$C" "$O" "Milestone 2" plain "$B"
# A message without a Date header: only its Received header tells when it came.
mkdir -p "$M/Undated"/{cur,new,tmp}
printf 'Received: from mx.example.net by imap.secureserver.net; Tue, 5 Mar 2024 14:20:33 +0000\nFrom: %s\nTo: %s\nSubject: No date\nMessage-ID: <nodate@example.com>\n\nSent without a Date header.\n' \
  "$B" "$O" > "$M/Undated/cur/1709648433.M99P$$.stub:2,S"
printf '%s\n' Sent Drafts Archive Projects Projects/2024 Undated > "$M/subscriptions"
chown -R vmail:vmail "$STATE/mail"

# 8. Start Dovecot and wait for port 993.
# stdio off: a kept stdout/stderr would hold open the pipe of whoever runs this script.
dovecot -c "$CONF" </dev/null >>"$STATE/dovecot.log" 2>&1 || { tail -5 "$STATE/dovecot.log" >&2; exit 1; }
for i in $(seq 100); do
  (exec 3<>/dev/tcp/127.0.0.1/993) 2>/dev/null && { echo "mailserver.sh: Dovecot ready on 127.0.0.1:993 (CA $STATE/ca.crt)"; exit 0; }
  sleep 0.1
done
echo "mailserver.sh: Dovecot did not answer on 127.0.0.1:993; see $STATE/dovecot.log" >&2
exit 1
