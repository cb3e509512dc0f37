#!/usr/bin/env bash
# Builds LORSAREX, creates web/lorsarex.db from db/lorsarex.sql when it is missing, and serves web/
# through fastcgi-mono-server4 behind nginx on 127.0.0.1:${PORT:-8080}. Logs and pids go to run/.
set -e
cd "$(dirname "$0")"
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-9071}
dotnet build LORSAREX.csproj -nologo -v q
[ -f web/lorsarex.db ] || sqlite3 web/lorsarex.db < db/lorsarex.sql
cp stubs/gxgral.js web/
mkdir -p run
for pid in run/*.pid; do [ -f "$pid" ] && kill "$(cat "$pid")" 2>/dev/null || true; rm -f "$pid"; done
sleep 1
RUN=$PWD/run
cat > run/nginx.conf <<NGINX
daemon off;
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events {}
http {
  access_log $RUN/nginx-access.log;
  client_body_temp_path $RUN/body; fastcgi_temp_path $RUN/fastcgi; proxy_temp_path $RUN/proxy;
  uwsgi_temp_path $RUN/uwsgi; scgi_temp_path $RUN/scgi;
  server {
    listen 127.0.0.1:$PORT;
    root $PWD/web;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
    }
  }
}
NGINX
nohup fastcgi-mono-server4 /applications=/:$PWD/web/ /socket=tcp:127.0.0.1:$FCGI_PORT > run/fastcgi.log 2>&1 &
echo $! > run/fastcgi.pid
nohup nginx -c "$RUN/nginx.conf" > run/nginx.log 2>&1 &
for i in $(seq 60); do
  curl -s -o /dev/null "http://127.0.0.1:$PORT/gxgral.js" && break
  sleep 1
done
echo "http://127.0.0.1:$PORT/enviocorreopdf_externos.aspx?EmpresaId,yyyyMMdd,FECabId,RUT"
