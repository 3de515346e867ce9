#!/usr/bin/env python3
# Stands in for the Boretrak deviation probe (a serial device, 9600 8N1) that the program's
# ConnectFromDevice reads. It opens a pseudo-terminal pair, links the program's end as a serial
# port name the program lists (/dev/ttyUSB99 by default; Mono lists /dev/ttyS*, ttyUSB*, ttyACM*),
# and, when Enter is pressed (or after --delay seconds), sends the probe's record: the cable
# record ("R..F..P..B+incl+head..H..:" blocks, one per hole, ending with ':'), or with --bar the
# probe block then the CDU block of the bar, each ending with ':'. A record file (--file, or two
# files for --bar) replaces the example record. Mono opens a pseudo-terminal as a serial port only
# with ptyserial.c loaded: gcc -shared -fPIC -o ptyserial.so ptyserial.c -ldl, then start the program
# with LD_PRELOAD=/path/to/ptyserial.so.
import argparse, os, pty, signal, sys, time, tty

# cable: reading interval R (m), F, then per hole P<number>, B<inclination*100><heading*100> per
# station, H<part of the last interval not run*100> (the reader makes the last step R - H)
CABLE = "R1.0F1P1B+0000+00000B+0150+04500B+0300+04500H0050W0P2B+0000+00000B+0100+09000B+0200+09000H0040W0:"

def stop(signum, frame):
    # a kill ends the script like Ctrl-C, so the port name is removed
    raise KeyboardInterrupt()

def main():
    ap = argparse.ArgumentParser(description=__doc__)
    ap.add_argument('--link', default='/dev/ttyUSB99', help='serial port name to create for the program')
    ap.add_argument('--file', nargs='*', help='record file(s) to send instead of the example (two for --bar)')
    ap.add_argument('--bar', action='store_true', help='send a probe block and a CDU block (the MDL bar)')
    ap.add_argument('--delay', type=float, help='send after this many seconds instead of waiting for Enter')
    args = ap.parse_args()

    if args.file:
        blocks = [open(f).read() for f in args.file]
    elif args.bar:
        sys.exit('--bar needs --file PROBE CDU (the bar records of the probe and of the CDU)')
    else:
        blocks = [CABLE]

    signal.signal(signal.SIGTERM, stop)
    master, slave = pty.openpty()
    tty.setraw(slave)
    name = os.ttyname(slave)
    if os.path.lexists(args.link):
        os.remove(args.link)
    os.symlink(name, args.link)
    print(f'probe ready on {args.link} -> {name}; choose {args.link} in the program and press Connect', flush=True)
    try:
        for block in blocks:
            if args.delay is not None:
                time.sleep(args.delay)
            else:
                input('press Enter to send the record... ')
            os.write(master, block.encode('ascii'))
            print(f'sent {len(block)} characters', flush=True)
        # keep the port open until the program has read it
        while True:
            time.sleep(1)
    except (KeyboardInterrupt, EOFError):
        pass
    finally:
        os.remove(args.link)

if __name__ == '__main__':
    main()
