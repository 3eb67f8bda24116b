#!/bin/bash
# Checks both jobs on the running site.
fastcgi-mono-server4 /applications=/:$PWD/src /socket=tcp:127.0.0.1:9000 & m=$!
nginx -c $PWD/nginx.conf & n=$!
u=127.0.0.1:8080
for i in {1..120}; do d=$(curl -sf $u/Default3.aspx) && break; sleep 1; done
p=0 f=0
check() {
    if grep -qF "$1" <<<"$2"; then ((p++)); else ((f++)); echo "FAIL: $2"; fi
}
ask() {
    curl -s $u/IP.aspx $(curl -s $u/IP.aspx | sed -n 's/.*name="\(__[A-Z]*\)" .* value="\([^"]*\)".*/--data-urlencode \1=\2/p') --data-urlencode "ip=$1" -d Button1=1
}
check '当前来访IP为(127.0.0.1),所在地：本机地址' "$d"
check '127.0.0.1 地理位置：本机地址' "$(ask localhost)"
check '239.255.255.255 地理位置：IANA组播地址' "$(ask 239.255.255.255)"
check '240.0.0.0 地理位置：IANA保留地址' "$(ask 240.0.0.0)"
check '"Label1">查询结果' "$(ask '')"
check '"Label1">查询结果' "$(ask a.invalid)"
kill $m $n
echo "$p passed, $f failed"
[ $f = 0 ]
