const test = require('node:test');
const assert = require('assert');
const { spawn, spawnSync } = require('child_process');
const fs = require('fs');
const { once } = require('events');
const launcher = __dirname + '/../src/aplicacion/bin/Debug/net48/Launcher.exe';
const folder = fs.mkdtempSync('/tmp/launcher');
const address = 'http://127.0.0.1:4173/';

test('sin runtime/node.exe', () => {
  fs.copyFileSync(launcher, folder + '/Launcher.exe');
  const result = spawnSync('mono', [folder + '/Launcher.exe']);
  assert.strictEqual(result.status, 1);
  assert.match(result.stderr + '', /Extrae el paquete/);
});

test('inicio y Ctrl+C', async () => {
  fs.writeFileSync(folder + '/xdg-open', 'echo $1 >/dev/tty', { mode: 0o755 });
  const terminal = spawn('script', ['-qec', 'TERM=xterm PATH=' + folder + ':$PATH mono ' + launcher, '/dev/null'], { timeout: 20000 });
  let output = '';
  terminal.stdout.on('data', (data) => {
    output += data;
    if (data.includes('\x1b[6n')) terminal.stdin.write('\x1b[1;1R');
  });
  const until = async (text) => { while (!output.includes(text)) await once(terminal.stdout, 'data'); };
  await until(address + '\r\n' + address);
  assert.match(await (await fetch(address)).text(), /Aplicación/);
  assert.strictEqual((await fetch(address + 'falta')).status, 404);
  terminal.stdin.write('\x03');
  await until('Pulsa Enter para salir');
  await assert.rejects(fetch(address));
  terminal.stdin.write('\r');
  await once(terminal, 'exit');
});
