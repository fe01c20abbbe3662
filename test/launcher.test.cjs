const test = require('node:test');
const assert = require('assert');
const { spawnSync } = require('child_process');
const fs = require('fs');
const launcher = __dirname + '/../src/aplicacion/bin/Debug/net48/Launcher.exe';
const folder = fs.mkdtempSync('/tmp/launcher');

test('sin runtime/node.exe', () => {
  fs.copyFileSync(launcher, folder + '/Launcher.exe');
  const result = spawnSync('mono', [folder + '/Launcher.exe']);
  assert.strictEqual(result.status, 1);
  assert.match(result.stderr + '', /Extrae el paquete/);
});
