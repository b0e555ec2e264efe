#!/usr/bin/env python3
"""Stands in for the wheel-load scales and their radio adapter on a serial port (a pseudo-terminal
pair; wire format in src/App/AdapterProtocol.cs). Weights, one line per state ("512 498 430 441"),
come from stdin or --file; every frame received is printed as "RX <frame>"."""
import argparse, os, select, signal, sys, time, tty

ap = argparse.ArgumentParser()
ap.add_argument("--link", default="/dev/ttyUSB-scales")
ap.add_argument("--channel", type=int, default=1)
ap.add_argument("--file")
args = ap.parse_args()
channel, weights, cal, buf, typed = args.channel, None, None, b"", b""
lines = open(args.file).read().splitlines() if args.file else []
master, slave = os.openpty()
tty.setraw(slave)
os.set_blocking(master, False)
if os.path.lexists(args.link):
    os.remove(args.link)
os.symlink(os.ttyname(slave), args.link)


def stop(*_):
    if os.path.islink(args.link):
        os.remove(args.link)
    sys.exit(0)


signal.signal(signal.SIGTERM, stop)
signal.signal(signal.SIGINT, stop)
print("PORT " + args.link, flush=True)


def send(frame):
    try:
        os.write(master, (frame + "\r\n").encode())
    except BlockingIOError:
        pass


def take(line):
    global weights
    if line.split():
        weights = [int(w) for w in line.split()]


def answer(frame):
    global channel, cal
    print("RX " + frame, flush=True)
    f = frame.split(";")
    if frame == "CFG?":
        send("CFG;%d" % channel)
    elif f[0] == "CH" and len(f) == 2:
        channel = int(f[1])
        send("CH;%d;OK" % channel)
    elif frame == "CAL;START":
        send("CAL;STARTFAIL" if cal else "CAL;STARTED")
        cal = cal or [1, time.monotonic()]
    elif frame == "CAL;STOP":
        send("CAL;FAIL" if cal else "CAL;STOPFAIL")
        cal = None


inputs = [master, sys.stdin.fileno()]
next_weights = next_line = time.monotonic()
while True:
    now = time.monotonic()
    if lines and now >= next_line:
        take(lines.pop(0))
        next_line = now + 1
    if weights and now >= next_weights:
        send("W;" + ";".join(map(str, weights)))
        next_weights = now + 0.2
    if cal and now >= cal[1] + 0.5:
        cal[1] = now
        if cal[0] <= 5:
            send("CAL;STEP;%d;5" % cal[0])
            cal[0] += 1
        else:
            send("CAL;OK")
            cal = None
    for fd in select.select(inputs, [], [], 0.05)[0]:
        if fd == master:
            buf += os.read(master, 4096)
            while b"\n" in buf:
                frame, buf = buf.split(b"\n", 1)
                if frame.strip():
                    answer(frame.strip().decode("ascii", "replace"))
        else:
            data = os.read(fd, 4096)
            typed += data
            while b"\n" in typed:
                line, typed = typed.split(b"\n", 1)
                take(line.decode())
            if not data:
                inputs.remove(fd)
