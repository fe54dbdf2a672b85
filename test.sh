#!/usr/bin/env bash
# Builds the library and runs every test against an OpenSSH server of its own on 127.0.0.1.
# `bash test.sh --server` only starts that server, leaves it running and prints its settings.
set -euo pipefail
cd "$(dirname "$0")"

if [ ! -x /usr/sbin/sshd ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y openssh-server
fi

# A local test account with a password and an authorized key.
dir=$(mktemp -d /tmp/sshka-sshd.XXXXXX)
user=sshka-test
password=sshka-test-password
id "$user" >/dev/null 2>&1 || useradd -m -s /bin/bash "$user"
echo "$user:$password" | chpasswd
ssh-keygen -q -t ed25519 -N '' -f "$dir/host_key"
ssh-keygen -q -t ed25519 -N '' -f "$dir/client_key"
chmod 755 "$dir"

port=$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
cat > "$dir/sshd_config" <<CONFIG
ListenAddress 127.0.0.1
Port $port
HostKey $dir/host_key
PidFile $dir/sshd.pid
UsePAM no
PasswordAuthentication yes
PubkeyAuthentication yes
AuthorizedKeysFile $dir/client_key.pub
StrictModes no
Subsystem sftp internal-sftp
CONFIG
mkdir -p /run/sshd
/usr/sbin/sshd -f "$dir/sshd_config" -E "$dir/sshd.log"
for _ in $(seq 50); do [ -s "$dir/sshd.pid" ] && break; sleep 0.1; done

export SSHKA_TEST_HOST=127.0.0.1 SSHKA_TEST_PORT=$port SSHKA_TEST_USER=$user \
       SSHKA_TEST_PASSWORD=$password SSHKA_TEST_KEY=$dir/client_key
if [ "${1:-}" = --server ]; then
    echo "# stop it with: kill $(cat "$dir/sshd.pid"); its log: $dir/sshd.log"
    env | grep ^SSHKA_TEST_ | sed 's/^/export /'
    exit 0
fi
trap 'kill "$(cat "$dir/sshd.pid")"; rm -rf "$dir"' EXIT
dotnet build example
dotnet test tests/SshKa.App.Tests
