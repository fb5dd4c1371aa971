// Stand-in for Cypress's own binary (not to be had here): `cypress run [--spec a,b] [--reporter
// mochawesome --reporter-options reportDir=...]` reads each spec file, takes its describe/it blocks
// as suites and tests, and writes one mochawesome JSON report per spec (mochawesome_<time>.json in
// reportDir), as 053's Cypress run reads them back after mochawesome-merge. A test is pending when
// written it.skip, failed when its body throws (`throw new Error('message')`), passed otherwise.
// Exit code: the number of failed tests, as Cypress's. No browser is driven.
const fs = require('fs');
const path = require('path');
const crypto = require('crypto');

const [command, ...args] = process.argv.slice(2);
if (command !== 'run') {
  console.error(`cypress stand-in: only "cypress run" is supported, not "${command}"`);
  process.exit(1);
}
const options = {};
for (let i = 0; i < args.length; i++) {
  if (!args[i].startsWith('--')) continue;
  options[args[i].slice(2)] = args[i + 1] && !args[i + 1].startsWith('--') ? args[++i] : true;
}
const reportDir = /(?:^|,)reportDir=([^,]+)/.exec(options['reporter-options'] || '')?.[1] || 'mochawesome-report';

const listFiles = dir => fs.readdirSync(dir, { withFileTypes: true }).flatMap(entry => entry.name === 'node_modules' ? []
  : entry.isDirectory() ? listFiles(path.join(dir, entry.name)) : [path.relative('.', path.join(dir, entry.name)).split(path.sep).join('/')]);
const globToRegex = glob => new RegExp('^' + glob.replace(/^\.\//, '').replace(/[.+^${}()|[\]\\]/g, '\\$&')
  .replace(/\*\*\//g, '\u0000').replace(/\*/g, '[^/]*').replace(/\u0000/g, '(.*/)?') + '$');
const patterns = typeof options.spec === 'string' ? options.spec.split(',').map(s => s.trim()).filter(Boolean) : ['cypress/e2e/**/*.cy.*'];
const specs = [...new Set(patterns.flatMap(p => p.includes('*') ? listFiles('.').filter(f => globToRegex(p).test(f)) : fs.existsSync(p) ? [p] : []))];
if (specs.length === 0) {
  console.error(`Can't run because no spec files were found.\n\nWe searched for specs matching this glob pattern:\n\n  > ${patterns.join(', ')}`);
  process.exit(1);
}

const test = (title, suite, state, body, parentUUID) => {
  const error = /throw\s+new\s+(\w*Error)\(\s*(['"`])(.*?)\2/.exec(body);
  state = state || (error || /\bthrow\b/.test(body) ? 'failed' : 'passed');
  return {
    title, fullTitle: suite ? `${suite} ${title}` : title, timedOut: null, duration: 0, state, speed: state === 'passed' ? 'fast' : null,
    pass: state === 'passed', fail: state === 'failed', pending: state === 'pending', context: null, code: body.trim(),
    err: state === 'failed' ? { message: error ? `${error[1]}: ${error[3]}` : 'Error: the test threw', estack: '', diff: null } : {},
    uuid: crypto.randomUUID(), parentUUID, isHook: false, skipped: false
  };
};

const suiteOf = (uuid, title, file, tests, suites, root) => ({
  uuid, title, fullFile: file, file, beforeHooks: [], afterHooks: [], tests, suites,
  passes: tests.filter(t => t.pass).map(t => t.uuid), failures: tests.filter(t => t.fail).map(t => t.uuid),
  pending: tests.filter(t => t.pending).map(t => t.uuid), skipped: [], duration: 0, root, rootEmpty: root && tests.length === 0, _timeout: 2000
});

fs.mkdirSync(reportDir, { recursive: true });
let failures = 0;
specs.forEach((spec, index) => {
  const start = new Date();
  const source = fs.readFileSync(spec, 'utf8');
  const describes = [...source.matchAll(/\bdescribe\(\s*(['"`])(.*?)\1/g)].map(m => ({ index: m.index, title: m[2], uuid: crypto.randomUUID(), tests: [] }));
  const its = [...source.matchAll(/\bit(\.skip|\.only)?\(\s*(['"`])(.*?)\2/g)];
  const rootUUID = crypto.randomUUID(), rootTests = [];
  its.forEach((m, i) => {
    const suite = describes.filter(d => d.index < m.index).pop();
    const body = source.slice(m.index + m[0].length, i + 1 < its.length ? its[i + 1].index : source.length);
    (suite ? suite.tests : rootTests).push(test(m[3], suite?.title, m[1] === '.skip' ? 'pending' : null, body, suite ? suite.uuid : rootUUID));
  });
  const tests = rootTests.concat(describes.flatMap(d => d.tests));
  const counts = { passes: tests.filter(t => t.pass).length, pending: tests.filter(t => t.pending).length, failures: tests.filter(t => t.fail).length };
  failures += counts.failures;

  console.log(`\n  Running:  ${spec} (${index + 1} of ${specs.length})\n`);
  tests.forEach(t => console.log(`    ${t.pass ? '✓' : t.pending ? '-' : '✗'} ${t.fullTitle}${t.fail ? `\n      ${t.err.message}` : ''}`));
  console.log(`\n  ${counts.passes} passing, ${counts.pending} pending, ${counts.failures} failing`);

  const end = new Date();
  const report = {
    stats: {
      suites: describes.length, tests: tests.length, ...counts, start: start.toISOString(), end: end.toISOString(), duration: end - start,
      testsRegistered: tests.length, passPercent: tests.length ? counts.passes * 100 / tests.length : 0,
      pendingPercent: tests.length ? counts.pending * 100 / tests.length : 0, other: 0, hasOther: false, skipped: 0, hasSkipped: false
    },
    results: [suiteOf(rootUUID, '', spec, rootTests, describes.map(d => suiteOf(d.uuid, d.title, '', d.tests, [], false)), true)],
    meta: { marge: { options: { reportDir, overwrite: false, html: false, json: true } } }
  };
  const stamp = start.toISOString().replace(/\D/g, '').slice(0, 14);
  fs.writeFileSync(path.join(reportDir, `mochawesome_${stamp}_${String(index + 1).padStart(3, '0')}.json`), JSON.stringify(report, null, 2));
});
process.exit(failures);
