#!/bin/sh
# Stand-in serial device, part 1: two null-modem pairs made by socat. The program's ends are
# linked as /dev/ttyS90 and /dev/ttyS91 (listed by SerialPort.GetPortNames); the peers, for a
# user or a test to write to and read from, are /tmp/comcap-peer90 and /tmp/comcap-peer91.
# Usage: serialpairs.sh start | stop
case "$1" in
start)
	for n in 90 91; do
		[ -e /dev/ttyS$n ] && continue
		socat pty,raw,echo=0,link=/dev/ttyS$n,mode=666 pty,raw,echo=0,link=/tmp/comcap-peer$n,mode=666 </dev/null >/dev/null 2>&1 &
	done
	for i in 1 2 3 4 5 6 7 8 9 10; do
		[ -e /dev/ttyS90 ] && [ -e /dev/ttyS91 ] && exit 0
		sleep 0.2
	done
	echo "serialpairs: the pairs did not come up" >&2
	exit 1;;
stop)
	pkill -f "socat pty,raw,echo=0,link=/dev/ttyS9" || true;;
esac
