#!/usr/bin/env python3
"""Stand-in for SQL Server, for the tests and tries of Garbebex.Shared.Common on machines without one.

It is not SQL Server. It speaks as much TDS as Mono's System.Data.SqlClient needs: PRELOGIN
(answered with encryption not supported), LOGIN7 (an SQL login or an integrated-security token is
accepted without checking it: it stands in for the server's sign-in) and SQL batches, answered with
COLMETADATA, ROW and DONE tokens (int, bigint, nvarchar, NULL) or an ERROR token. Each database is
an in-memory SQLite database that lives as long as the stand-in, optionally seeded from a .sql file;
@@VERSION is answered with the version string given at start. It listens on 127.0.0.1 only.

  python3 standin.py --port 14330 --version "Microsoft SQL Server 2008 R2 (RTM) - 10.50.1600.1 (X64)" \
      --database master --database Shop=stubs/sqlserver/shop.sql
"""
import argparse
import socketserver
import sqlite3
import struct
import threading

PRELOGIN, LOGIN7, SQLBATCH, ATTENTION, REPLY = 0x12, 0x10, 0x01, 0x06, 0x04
DONE_ERROR, DONE_COUNT, DONE_ATTN = 0x02, 0x10, 0x20
COLLATION = b'\x09\x04\xd0\x00\x34'


def b_varchar(text):
    data = text.encode('utf-16-le')
    return struct.pack('<B', len(text)) + data


def us_varchar(text):
    return struct.pack('<H', len(text)) + text.encode('utf-16-le')


def token(kind, body):
    return struct.pack('<BH', kind, len(body)) + body


def done(status=0, count=0):
    return struct.pack('<BHHQ', 0xFD, status, 0, count)


def error(number, message, server):
    body = struct.pack('<iBB', number, 1, 16) + us_varchar(message) + b_varchar(server) + b_varchar('') + struct.pack('<I', 1)
    return token(0xAA, body)


class Database:
    def __init__(self, seed):
        self.lock = threading.Lock()
        self.connection = sqlite3.connect(':memory:', check_same_thread=False, isolation_level=None)
        if seed:
            with open(seed, encoding='utf-8') as script:
                self.connection.executescript(script.read())


class Handler(socketserver.BaseRequestHandler):
    def read_message(self):
        kind, data = None, b''
        while True:
            header = self.receive(8)
            if header is None:
                return None, None
            kind, status, length = struct.unpack('>BBH', header[:4])
            data += self.receive(length - 8) or b''
            if status & 0x01:
                return kind, data

    def receive(self, size):
        data = b''
        while len(data) < size:
            chunk = self.request.recv(size - len(data))
            if not chunk:
                return None
            data += chunk
        return data

    def send(self, payload):
        size = self.packet_size - 8
        chunks = [payload[i:i + size] for i in range(0, len(payload), size)] or [b'']
        for number, chunk in enumerate(chunks, 1):
            last = number == len(chunks)
            self.request.sendall(struct.pack('>BBHHBB', REPLY, 1 if last else 0, len(chunk) + 8, 0, number % 256, 0) + chunk)

    def handle(self):
        self.packet_size, self.database = 4096, None
        while True:
            kind, data = self.read_message()
            if kind is None:
                return
            if kind == PRELOGIN:
                self.send(self.prelogin())
            elif kind == LOGIN7:
                if not self.login(data):
                    return
            elif kind == SQLBATCH and self.database:
                self.send(self.batch(data))
            elif kind == ATTENTION:
                self.send(done(DONE_ATTN))
            else:
                self.send(error(0, 'Not supported by the stand-in', self.server.name) + done(DONE_ERROR))

    def prelogin(self):
        options = [(0, bytes([10, 50, 6, 64, 0, 0])), (1, b'\x02'), (2, b'\x00'), (3, b''), (4, b'\x00')]
        offset, head, body = 5 * len(options) + 1, b'', b''
        for option, value in options:
            head += struct.pack('>BHH', option, offset + len(body), len(value))
            body += value
        return head + b'\xff' + body

    def login(self, data):
        def field(position):
            offset, length = struct.unpack_from('<HH', data, position)
            return data[offset:offset + 2 * length].decode('utf-16-le')
        version = data[4:8]
        requested = struct.unpack_from('<I', data, 8)[0]
        if requested >= 512:
            self.packet_size = min(requested, 32767)
        name = field(68) or 'master'
        database = self.server.databases.get(name.lower())
        if database is None:
            self.send(error(4060, 'Cannot open database "%s" requested by the login. The login failed.' % name, self.server.name) + done(DONE_ERROR))
            return False
        self.database = database
        size = str(self.packet_size)
        reply = token(0xE3, b'\x01' + b_varchar(name) + b_varchar('master'))
        reply += token(0xE3, b'\x07\x05' + COLLATION + b'\x00')
        reply += token(0xAD, b'\x01' + version[::-1] + b_varchar('Microsoft SQL Server') + bytes([10, 50, 6, 64]))
        reply += token(0xE3, b'\x04' + b_varchar(size) + b_varchar('4096'))
        self.send(reply + done())
        return True

    def batch(self, data):
        if len(data) >= 4 and struct.unpack_from('<I', data)[0] == 22 and struct.unpack_from('<I', data, 4)[0] == 18:
            data = data[22:]
        sql = data.decode('utf-16-le').strip()
        parameters = []
        while '@@VERSION' in sql.upper():
            at = sql.upper().index('@@VERSION')
            sql = sql[:at] + '?' + sql[at + 9:]
            parameters.append(self.server.version)
        with self.database.lock:
            try:
                cursor = self.database.connection.execute(sql, parameters)
                rows = cursor.fetchall()
            except sqlite3.Error as failure:
                return error(102, str(failure), self.server.name) + done(DONE_ERROR)
        if cursor.description is None:
            return done(DONE_COUNT, max(cursor.rowcount, 0))
        return self.result(cursor.description, rows)

    def result(self, description, rows):
        kinds = []
        for index in range(len(description)):
            values = [row[index] for row in rows if row[index] is not None]
            if values and all(isinstance(value, int) for value in values):
                kinds.append(4 if all(-2**31 <= value < 2**31 for value in values) else 8)
            else:
                kinds.append(0)
        meta = struct.pack('<BH', 0x81, len(description))
        for column, size in zip(description, kinds):
            name = '' if column[0].startswith('?') else column[0]
            meta += struct.pack('<IH', 0, 0x0009)
            meta += struct.pack('<BB', 0x26, size) if size else struct.pack('<BH', 0xE7, 8000) + COLLATION
            meta += b_varchar(name)
        body = b''
        for row in rows:
            body += b'\xd1'
            for value, size in zip(row, kinds):
                if value is None:
                    body += b'\x00' if size else b'\xff\xff'
                elif size:
                    body += struct.pack('<B', size) + value.to_bytes(size, 'little', signed=True)
                else:
                    text = str(value).encode('utf-16-le')
                    body += struct.pack('<H', len(text)) + text
        return meta + body + done(DONE_COUNT, len(rows))


def main():
    parser = argparse.ArgumentParser(description='Stand-in for SQL Server (TDS over 127.0.0.1).')
    parser.add_argument('--port', type=int, default=14330)
    parser.add_argument('--version', default='Microsoft SQL Server 2008 R2 (RTM) - 10.50.1600.1 (X64)')
    parser.add_argument('--database', action='append', default=[], help='NAME or NAME=seed.sql')
    arguments = parser.parse_args()
    socketserver.ThreadingTCPServer.allow_reuse_address = True
    server = socketserver.ThreadingTCPServer(('127.0.0.1', arguments.port), Handler)
    server.daemon_threads = True
    server.name, server.version, server.databases = 'localhost', arguments.version, {}
    for entry in arguments.database or ['master']:
        name, _, seed = entry.partition('=')
        server.databases[name.lower()] = Database(seed)
    print('SQL Server stand-in listening on 127.0.0.1:%d' % arguments.port, flush=True)
    server.serve_forever()


if __name__ == '__main__':
    main()
