const http = require('http');
const fs = require('fs');
const { spawn } = require('child_process');
const address = 'http://127.0.0.1:4173/';

http.createServer((request, response) => {
  let name = new URL(request.url, address).pathname;
  if (name === '/') name = '/index.html';
  fs.readFile(__dirname + '/../app' + name, (error, data) => {
    if (error) response.statusCode = 404;
    else if (name.endsWith('.html')) response.setHeader('Content-Type', 'text/html; charset=utf-8');
    response.end(data);
  });
}).listen(4173, '127.0.0.1', () => {
  console.log(address);
  if (process.argv.includes('--open')) {
    if (process.platform === 'win32') spawn('cmd', ['/c', 'start', address]);
    else spawn('xdg-open', [address]);
  }
});
