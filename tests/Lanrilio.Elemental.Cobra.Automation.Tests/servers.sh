#!/bin/sh
# Starts the local servers the automation target tests deliver to, all on 127.0.0.1 only:
# SFTP (openssh-server, port 2222; user cobra, password cobra or the key
# /etc/cobra-tests/id_ed25519), FTP (vsftpd, port 2121), MariaDB (port 3306, database cobra)
# with the MariaDB ODBC driver. Run as root; running it again leaves running servers as they are.
# Needs: apt-get install -y openssh-server vsftpd mariadb-server odbc-mariadb unixodbc
set -e
dir=/etc/cobra-tests
mkdir -p "$dir"

# The account the tests log in with (SFTP, FTP).
id cobra >/dev/null 2>&1 || useradd -m -s /bin/bash cobra
echo 'cobra:cobra' | chpasswd

# A key the cobra account also logs in with over SFTP.
[ -f "$dir/id_ed25519" ] || ssh-keygen -q -t ed25519 -N '' -f "$dir/id_ed25519"
mkdir -p /home/cobra/.ssh
cp "$dir/id_ed25519.pub" /home/cobra/.ssh/authorized_keys

# SFTP: a second sshd of its own, beside any system one.
if ! pgrep -f "sshd -f $dir/sshd_config" >/dev/null; then
    ssh-keygen -A >/dev/null
    mkdir -p /run/sshd
    cat > "$dir/sshd_config" <<CONF
Port 2222
ListenAddress 127.0.0.1
PasswordAuthentication yes
KbdInteractiveAuthentication no
UsePAM no
PidFile /run/cobra-tests-sshd.pid
Subsystem sftp internal-sftp
CONF
    /usr/sbin/sshd -f "$dir/sshd_config"
fi

# FTP: vsftpd with a configuration of its own.
if ! pgrep -f "vsftpd $dir/vsftpd.conf" >/dev/null; then
    mkdir -p /var/run/vsftpd/empty
    cat > "$dir/vsftpd.conf" <<CONF
listen=YES
listen_ipv6=NO
listen_address=127.0.0.1
listen_port=2121
background=YES
anonymous_enable=NO
local_enable=YES
write_enable=YES
pasv_enable=YES
pasv_address=127.0.0.1
pasv_min_port=30000
pasv_max_port=30100
seccomp_sandbox=NO
secure_chroot_dir=/var/run/vsftpd/empty
pam_service_name=vsftpd
CONF
    /usr/sbin/vsftpd "$dir/vsftpd.conf"
fi

# MariaDB for the ODBC target, with the database and account the tests use.
if ! mariadb-admin ping >/dev/null 2>&1; then
    mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
    [ -d /var/lib/mysql/mysql ] || mariadb-install-db --user=mysql >/dev/null
    nohup mariadbd --user=mysql --bind-address=127.0.0.1 --port=3306 >/var/log/cobra-tests-mariadb.log 2>&1 &
    for i in $(seq 1 30); do mariadb-admin ping >/dev/null 2>&1 && break; sleep 1; done
fi
mariadb -e "CREATE DATABASE IF NOT EXISTS cobra; CREATE USER IF NOT EXISTS 'cobra'@'127.0.0.1' IDENTIFIED BY 'cobra'; CREATE USER IF NOT EXISTS 'cobra'@'localhost' IDENTIFIED BY 'cobra'; GRANT ALL ON cobra.* TO 'cobra'@'127.0.0.1'; GRANT ALL ON cobra.* TO 'cobra'@'localhost';"
