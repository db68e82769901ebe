#!/bin/bash
# Shared setup of test.sh and start.sh: installs what is missing, starts Firebird,
# (re)creates the database from 009_ObneTra/db/schema.sql, restores and builds Enterprise.sln.
# Source it from the repository root. RECREATE_DB=0 keeps an existing database.
set -e
ROOT="$(pwd)"
export DEBIAN_FRONTEND=noninteractive
need=""
command -v mono >/dev/null || need="$need mono-complete"
command -v Xvfb >/dev/null || need="$need xvfb"
[ -x /usr/sbin/fbguard ] || need="$need firebird3.0-server"
command -v isql-fb >/dev/null || need="$need firebird3.0-utils"
command -v import >/dev/null || need="$need imagemagick"
command -v pdftotext >/dev/null || need="$need poppler-utils"
command -v xdg-open >/dev/null || need="$need xdg-utils"
command -v openbox >/dev/null || need="$need openbox"
command -v xdotool >/dev/null || need="$need xdotool"
command -v pure-ftpd >/dev/null || need="$need pure-ftpd"
command -v mariadbd >/dev/null || need="$need mariadb-server"
command -v exim4 >/dev/null || need="$need exim4-daemon-light"
[ -f /usr/share/fonts/truetype/dejavu/DejaVuSans.ttf ] || need="$need fonts-dejavu-core"
if [ -n "$need" ]; then
  apt-get update -qq
  echo "firebird3.0-server shared/firebird/enabled boolean true" | debconf-set-selections
  printf 'exim4-config exim4/dc_eximconfig_configtype select local delivery only; not on a network\nexim4-config exim4/dc_local_interfaces string 127.0.0.1\n' | debconf-set-selections
  apt-get install -y -qq $need >/dev/null
fi
# a system printer for the PrintDocument printers: CUPS with the PDF queue "PDF" as default; jobs land in /var/spool/cups-pdf/out
if [ ! -x /usr/sbin/cupsd ] || [ ! -e /usr/lib/cups/backend/cups-pdf ]; then
  apt-get update -qq; apt-get install -y -qq --no-install-recommends cups printer-driver-cups-pdf >/dev/null
fi
mkdir -p /var/spool/cups-pdf/out; chmod 1777 /var/spool/cups-pdf/out
sed -i 's|^#\?Out .*|Out /var/spool/cups-pdf/out|; s|^#\?AnonDirName .*|AnonDirName /var/spool/cups-pdf/out|; s|^#\?UserUMask .*|UserUMask 0000|; s|^#\?Label .*|Label 2|' /etc/cups/cups-pdf.conf
pgrep -x cupsd >/dev/null || cupsd
for i in $(seq 1 20); do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 0.5; done
lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_noopt.ppd 2>/dev/null
lpadmin -d PDF
# Firebird: SYSDBA/masterkey, started once
if ! pgrep -x firebird >/dev/null; then
  echo "create or alter user SYSDBA password 'masterkey'; commit;" | isql-fb -q -user SYSDBA /var/lib/firebird/3.0/system/security3.fdb >/dev/null 2>&1 || true
  /usr/sbin/fbguard -daemon -forever
  for i in $(seq 1 30); do (echo > /dev/tcp/127.0.0.1/3050) 2>/dev/null && break; sleep 1; done
fi
# a server that the package started itself keeps the password it was installed with: set masterkey
probe=/tmp/fbprobe_$$.fdb
if ! echo "CREATE DATABASE 'localhost:$probe' USER 'SYSDBA' PASSWORD 'masterkey'; DROP DATABASE;" | isql-fb -q >/dev/null 2>&1; then
  ( . /etc/firebird/3.0/SYSDBA.password; echo "CREATE DATABASE 'localhost:$probe' USER 'SYSDBA' PASSWORD '$ISC_PASSWORD';
    create or alter user SYSDBA password 'masterkey'; commit; DROP DATABASE;" | isql-fb -q )
fi
# an FTP server on this machine for the exports (user ftpsync, folder /srv/ftpsync)
id ftpsync >/dev/null 2>&1 || { useradd -m -d /srv/ftpsync -s /bin/sh ftpsync; echo 'ftpsync:ftpsync' | chpasswd; }
install -d -o ftpsync -g ftpsync /srv/ftpsync   # also when an earlier run's folder was removed
# (one that the package started itself does not chroot its users, so the stock export's "/C.<user>/..." misses the folder: that one is stopped)
if ! kill -0 "$(cat /run/pure-ftpd.ftpsync.pid 2>/dev/null)" 2>/dev/null; then
  pkill -x pure-ftpd || true; for i in $(seq 1 20); do pgrep -x pure-ftpd >/dev/null || break; sleep 0.5; done
  pure-ftpd -S 127.0.0.1,21 -l unix -A -E -B -g /run/pure-ftpd.ftpsync.pid
fi
# MariaDB for the online server's tables (StocSync, the till's online search, NewProduct's barcode check)
if ! mariadb -e "select 1" >/dev/null 2>&1; then
  mkdir -p /run/mysqld; chown mysql:mysql /run/mysqld
  (mysqld_safe >/dev/null 2>&1 &)
  for i in $(seq 1 30); do mariadb -e "select 1" >/dev/null 2>&1 && break; sleep 1; done
fi
mariadb -e "CREATE DATABASE IF NOT EXISTS online; CREATE USER IF NOT EXISTS 'online'@'localhost' IDENTIFIED BY 'online'; CREATE USER IF NOT EXISTS 'online'@'127.0.0.1' IDENTIFIED BY 'online'; GRANT ALL ON online.* TO 'online'@'localhost'; GRANT ALL ON online.* TO 'online'@'127.0.0.1';"
mariadb online < 009_ObneTra/db/mysql.sql
# mail: Exim on 127.0.0.1:25, local delivery only (user@localhost lands in /var/mail/user; the user raport takes the reports)
pgrep -x exim4 >/dev/null || exim4 -bd -q30m
id raport >/dev/null 2>&1 || useradd -m raport
# the receipt cloud that S2SCloud names is the stand-in on this machine (stubs/ReceiptCloud), reading /srv/receiptcloud
grep -q " cloud.posservice.example" /etc/hosts || echo "127.0.0.1 cloud.posservice.example" >> /etc/hosts
mkdir -p /srv/receiptcloud
# a display with a window manager (forms wait for Activated, which needs one)
if [ -z "$DISPLAY" ]; then
  export DISPLAY=:99
  xdotool getdisplaygeometry >/dev/null 2>&1 || { rm -f /tmp/.X11-unix/X99 /tmp/.X99-lock; Xvfb :99 -screen 0 1920x1200x24 >/dev/null 2>&1 & sleep 2; }
fi
# (a second window manager on a display that has one ends at once)
(openbox >/dev/null 2>&1 &); sleep 1
# the database the programs use (config/obnetra.conf below points at it)
DBDIR="$ROOT/data"
DB="$DBDIR/VF.FDB"
mkdir -p "$DBDIR"; chmod 777 "$DBDIR"
if [ "${RECREATE_DB:-1}" = "1" ] || [ ! -f "$DB" ]; then
  rm -f "$DB"; NEW_DB=1
  echo "SET SQL DIALECT 1; CREATE DATABASE 'localhost:$DB' USER 'SYSDBA' PASSWORD 'masterkey' PAGE_SIZE 16384;" | isql-fb -q >/dev/null
  isql-fb -q -user SYSDBA -password masterkey "localhost:$DB" -i 009_ObneTra/db/schema.sql >/dev/null
fi
# build: every program lands in bin/, beside the shared config/ folder
dotnet build Enterprise.sln -nologo -v:q -clp:ErrorsOnly
mkdir -p bin/config
printf 'MYS=127.0.0.1\nMYD=online\nMYU=online\nMYP=online\nPRS=127.0.0.1\nPRD=online\nPRU=online\nPRP=online\n' > bin/config/mysql.conf
# folders that the code names in two cases (one folder on Windows): ShopSync's Sync/Shop and
# ImportRemote's sync/shop (Sync/shop); MetroApi's Metro and its licence file under metro/
mkdir -p bin/Sync bin/Metro; [ -e bin/sync ] || ln -s Sync bin/sync; [ -e bin/metro ] || ln -s Metro bin/metro
mkdir -p bin/Sync/Shop; [ -e bin/Sync/shop ] || ln -s Shop bin/Sync/shop
# the PDF printers embed the font file arial.ttf from the program folder: a free sans font stands in
cp -n /usr/share/fonts/truetype/dejavu/DejaVuSans.ttf bin/arial.ttf
[ -f bin/config/use.default ] || echo "NO" > bin/config/use.default
printf 'FBS=localhost\nFBD=%s\nFBU=SYSDBA\nFBP=masterkey\n' "$DB" > bin/config/obnetra.conf
for c in bar hotel autodeviz; do cp bin/config/obnetra.conf bin/config/$c.conf; done
# the fiscal register: the DUDE stand-in (stubs/Fiscal), unless the user has set one
[ -f bin/config/casa.conf ] || printf 'CMODE=N1 Datecs (DUDE)\nCCOMM=TCPIP\nCCRIP=127.0.0.1\nCLANP=4999\n' > bin/config/casa.conf
# Mono takes a pseudo-terminal (stubs/Devices) as a serial port: its DTR/RTS setter answers as isatty, true for a terminal
sed '/dll="MonoPosixHelper"/i <dllmap dll="MonoPosixHelper"><dllentry dll="libc.so.6" name="set_signal" target="isatty"/></dllmap>' /etc/mono/config > bin/mono.config
export MONO_CONFIG="$ROOT/bin/mono.config"
export MONO_IOMAP=all
# a new database gets the programs' own updaters, as at their first start; their questions
# (e.g. re-indexing old stock movements) take the default answer
if [ "${NEW_DB:-0}" = "1" ]; then
  (cd bin && rm -f update_*.log && timeout 900 csharp -r:FirebirdSql.Data.FirebirdClient.dll -r:ObneTra.exe -r:bar.exe \
    -r:Hotel.exe -r:System.Windows.Forms.dll -r:System.Data.dll ../scripts/updaters.csx > ../data/updaters.log 2>&1) &
  upd=$!
  while kill -0 $upd 2>/dev/null; do sleep 4; xdotool key Return 2>/dev/null || true; done
  grep -q "updaters: done" data/updaters.log || { cat data/updaters.log; exit 1; }
fi
