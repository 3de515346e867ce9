#!/bin/sh
# Starts CloudServer, the local stand-in for the cloud servers O-jalnetra calls.
# Run as root (it edits /etc/hosts, the system certificate store, and listens on ports 443 and 80):
#   stubs/CloudServer/start.sh              # in the foreground
#   stubs/CloudServer/start.sh --background # returns once the server answers; pid in $DATA/server.pid
# It makes a certificate authority and a server certificate for the client's host names (once),
# makes Debian and Mono trust the authority (ca-certificates + cert-sync), maps the host names to
# 127.0.0.1 in /etc/hosts (only adds missing lines), gives Mono's HttpListener the certificate for
# port 443 (<ApplicationData>/.mono/httplistener/443.cer/.pvk, ~/.config under Mono) and starts the server. What the server is sent is
# kept in $DATA (default /var/lib/cloudserver); the sign-in users are in users.json beside this script.
# A server key with a private value shorter than its full length may not be served by Mono, so it is made again.
set -e
HERE="$(cd "$(dirname "$0")" && pwd)"
DATA="${CLOUDSERVER_DATA:-/var/lib/cloudserver}"
CERTS="$DATA/cert"
HOSTS="server.example server.blastplanner.example server.blastdesign.example www.blastplanner.example
blastserver.example testing.blastserver.example api.blastplanner.example vibration-monitor.example
gate.example gate.drilling-partner.example jalberen-gate.foraware.forcit.cloud helpdesk.example
downloads.example downloads.vendor.example www.google.com"

mkdir -p "$CERTS"

# True when the key's private exponent (256 bytes) and exponent1, exponent2 and coefficient (128 bytes) are full length.
key_full() {
    openssl rsa -in "$1" -outform DER -traditional 2>/dev/null | openssl asn1parse -inform DER |
        awk -F: '/INTEGER/ { n++; l = length($NF) } n == 4 && l < 512 || n >= 7 && l < 256 { short = 1 } END { exit short }'
}

# Certificate authority and server certificate, made once.
if [ ! -f "$CERTS/ca.crt" ]; then
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=CloudServer local CA" \
        -keyout "$CERTS/ca.key" -out "$CERTS/ca.crt" 2>/dev/null
fi
if [ ! -f "$CERTS/server.crt" ] || ! key_full "$CERTS/server.key"; then
    SAN="DNS:localhost,IP:127.0.0.1"
    for h in $HOSTS; do SAN="$SAN,DNS:$h"; done
    until openssl req -newkey rsa:2048 -nodes -subj "/CN=server.example" \
        -keyout "$CERTS/server.key" -out "$CERTS/server.csr" 2>/dev/null && key_full "$CERTS/server.key"; do :; done
    printf 'subjectAltName=%s\nbasicConstraints=CA:FALSE\nkeyUsage=digitalSignature,keyEncipherment\nextendedKeyUsage=serverAuth\n' "$SAN" > "$CERTS/server.ext"
    openssl x509 -req -in "$CERTS/server.csr" -CA "$CERTS/ca.crt" -CAkey "$CERTS/ca.key" -CAcreateserial \
        -days 3650 -extfile "$CERTS/server.ext" -out "$CERTS/server.crt" 2>/dev/null
fi

# Trust: Debian's store, then Mono's (cert-sync).
if ! cmp -s "$CERTS/ca.crt" /usr/local/share/ca-certificates/cloudserver-ca.crt; then
    cp "$CERTS/ca.crt" /usr/local/share/ca-certificates/cloudserver-ca.crt
    update-ca-certificates >/dev/null
    cert-sync --quiet /etc/ssl/certs/ca-certificates.crt
fi

# Host names to this machine: only missing lines are added.
for h in $HOSTS; do
    if ! grep -Eq "^127\.0\.0\.1([[:space:]]+[^[:space:]#]+)*[[:space:]]+$(echo "$h" | sed 's/\./\\./g')([[:space:]]|#|$)" /etc/hosts; then
        echo "127.0.0.1 $h # CloudServer" >> /etc/hosts
    fi
done

# Mono's HttpListener takes the certificate of port 443 from the ApplicationData folder
# (XDG_CONFIG_HOME, else ~/.config), under .mono/httplistener.
LISTENER="${XDG_CONFIG_HOME:-$HOME/.config}/.mono/httplistener"
mkdir -p "$LISTENER"
openssl x509 -in "$CERTS/server.crt" -outform DER -out "$LISTENER/443.cer"
openssl rsa -in "$CERTS/server.key" -outform PVK -pvk-none -out "$LISTENER/443.pvk" 2>/dev/null

if [ ! -f "$HERE/bin/Debug/CloudServer.exe" ]; then
    dotnet build "$HERE/CloudServer.csproj" >/dev/null
fi

if curl -s -o /dev/null https://server.example/APIUsuarios.php?p=version; then
    echo "CloudServer is already running"
    exit 0
fi
if [ "$1" = "--background" ]; then
    nohup mono "$HERE/bin/Debug/CloudServer.exe" --data "$DATA" --users "$HERE/users.json" > "$DATA/server.log" 2>&1 &
    echo $! > "$DATA/server.pid"
    for i in $(seq 1 50); do
        if curl -s -o /dev/null https://server.example/APIUsuarios.php?p=version; then
            echo "CloudServer started (pid $(cat "$DATA/server.pid"), log $DATA/server.log)"
            exit 0
        fi
        sleep 0.2
    done
    echo "CloudServer did not answer; see $DATA/server.log" >&2
    exit 1
fi
exec mono "$HERE/bin/Debug/CloudServer.exe" --data "$DATA" --users "$HERE/users.json"
