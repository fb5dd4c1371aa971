/*
 * Gives browser test scripts a base built on Selenium WebDriver. A subclass implements the
 * abstract hooks BeforeTest, which picks a browser and start URL, Test, which drives the page with
 * the given resource exchanges, and AfterTest. CreateDriver or CreateChromeDriverWithOptions
 * stores the driver in one field, and most protected helpers act on it. Each create call replaces
 * that field, so Quit and Dispose reach only the latest driver.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using AlraLio.Core.Contracts;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using OpenQA.Selenium.IE;
using OpenQA.Selenium.PhantomJS;
using OpenQA.Selenium.Support.UI;

namespace AlraLio.Business.Contracts
{
    /// <summary>
    /// The values are powers of two, but CreateDriver matches single values only, so a combined
    /// value such as Chrome | Ie (6) reaches the default branch and throws NotSupportedException.
    /// </summary>
    public enum Browser
    {
        Firefox = 1,
        Chrome = 2,
        Ie = 4,
        PhantomJs = 8
    }

    /// <summary>
    /// Classe abstrata para scripts de web.
    /// </summary>
    public abstract class ScriptWebBase : IDisposable
    {
        #region Private fields

        private ScriptWebParams _scriptWebParams;
        /// <summary>
        /// Directory of the running assembly; the Chrome, IE and PhantomJS executables are checked
        /// for here, and Chrome and IE receive it as the driver folder.
        /// </summary>
        private string _currentPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        private IWebDriver _driver;

        #endregion

        #region Public Methods

        public abstract void BeforeTest(out Browser browser, out string url);

        public abstract void AfterTest(IWebDriver driver);

        public abstract void Test(IWebDriver driver, IEnumerable<IResourceExchange> resourceExchange);

        #endregion

        #region  Public Properties

        /// <summary>
        /// Parâmetros de entrada/saída de um script web
        /// </summary>
        public ScriptWebParams ScriptWebParams
        {
            // Created on first read, so the getter never returns null; assigning null makes the
            // next read create a fresh, empty instance.
            get { return _scriptWebParams ?? (_scriptWebParams = new ScriptWebParams()); }
            set { _scriptWebParams = value; }
        }

        /// <summary>
        /// Driver de navegação
        /// </summary>
        public IWebDriver Driver => _driver;

        /// <summary>
        /// Indica se o navegador deve estar nativo ou anônimo
        /// </summary>
        public bool IsAnonymous { get; set; }

        #endregion

        /// <summary>
        /// Each branch except Firefox checks that the driver executable exists first, so a missing
        /// file fails with FileNotFoundException naming it.
        /// </summary>
        public virtual IWebDriver CreateDriver(Browser browser, string url)
        {
            switch (browser)
            {
                case Browser.Chrome:
                    if (!File.Exists(GetDriverPath("chromedriver.exe")))
                        throw new FileNotFoundException(string.Format("Driver {0} do Google Chrome não encontrado no diretório.", "chromedriver.exe"));
                    ChromeOptions options = new ChromeOptions();
                    options.AddArgument("--start-maximized");
                    // IsAnonymous affects only this Chrome branch; the other browsers ignore it.
                    if (IsAnonymous) options.AddArgument("--incognito");
                    _driver = new ChromeDriver(_currentPath, options);
                    break;
                case Browser.Ie:
                    if (!File.Exists(GetDriverPath("IEDriverServer.exe")))
                        throw new FileNotFoundException(string.Format("Driver {0} do IE não encontrado no diretório.", "IEDriverServer.exe"));
                    _driver = new InternetExplorerDriver(_currentPath);
                    break;
                case Browser.PhantomJs:
                    if (!File.Exists(GetDriverPath("phantomjs.exe")))
                        throw new FileNotFoundException(string.Format("Driver {0} do PhantomJs não encontrado no diretório.", "phantomjs.exe"));
                    // PhantomJS gets an HTTP proxy address and a proxy-auth argument through its
                    // driver service rather than through browser options.
                    var proxy = new Proxy { HttpProxy = "proxy.example:8080" };
                    var phantomDriverService = PhantomJSDriverService.CreateDefaultService();
                    phantomDriverService.ProxyType = "http";
                    phantomDriverService.Proxy = proxy.HttpProxy;
                    phantomDriverService.AddArgument(string.Format("--proxy-auth={0}:{1}", "<PROXY_USER>", "<PROXY_PASSWORD>"));
                    _driver = new PhantomJSDriver(phantomDriverService);
                    break;
                case Browser.Firefox:
                    _driver = new OpenQA.Selenium.Firefox.FirefoxDriver();
                    break;
                default:
                    throw new NotSupportedException("Driver não suportado.");
            }

            // A null or empty URL leaves the browser on its start page.
            if (!string.IsNullOrEmpty(url)) _driver.Url = url;

            return _driver;
        }

        /// <summary>
        /// A null or empty path falls back to the assembly directory. Only the given arguments are
        /// applied, with no maximize or incognito defaults and no IsAnonymous check, and a null
        /// options list throws NullReferenceException at ForEach.
        /// </summary>
        public virtual IWebDriver CreateChromeDriverWithOptions(string path, string url, List<string> options)
        {
            string pathDriver = string.IsNullOrEmpty(path) ? _currentPath : path;

            if (!File.Exists(Path.Combine(pathDriver, "chromedriver.exe")))
                throw new FileNotFoundException(string.Format("Driver {0} do Google Chrome não encontrado no diretório.", "chromedriver.exe"));
            ChromeOptions chromeOptions = new ChromeOptions();
            options.ForEach(option =>
            {
                chromeOptions.AddArgument(option);
            });
            _driver = new ChromeDriver(pathDriver, chromeOptions);

            if (!string.IsNullOrEmpty(url)) _driver.Url = url;

            return _driver;
        }

        protected virtual void Quit()
        {
            // Does nothing when no driver has been created yet.
            _driver?.Quit();
        }

        protected virtual void Navigate(string url)
        {
            _driver.Navigate().GoToUrl(url);
        }

        protected virtual void Wait(int seconds)
        {
            // Sets the implicit wait for every later FindElement on this driver until changed; it
            // does not pause.
            _driver.Manage().Timeouts().ImplicitWait = TimeSpan.FromSeconds(seconds);
        }

        protected virtual IWebElement Wait(string elementId, int timeout)
        {
            var wait = new WebDriverWait(_driver, TimeSpan.FromSeconds(timeout));
            // Polls FindElement until it returns or the timeout ends, then throws
            // WebDriverTimeoutException; for example, a timeout of 10 retries for up to 10
            // seconds.
            return wait.Until(drv => drv.FindElement(By.Id(elementId)));
        }

        protected virtual IWebElement Wait(By by, int timeout)
        {
            var wait = new WebDriverWait(_driver, TimeSpan.FromSeconds(timeout));
            return wait.Until(drv => drv.FindElement(by));
        }

        protected virtual void Navigate(Uri uri)
        {
            _driver.Navigate().GoToUrl(uri);
        }

        protected virtual void Maximize()
        {
            _driver.Manage().Window.Maximize();
        }

        protected virtual Screenshot Print()
        {
            // Guards against calling before a create method, because the cast below needs a live
            // driver.
            if (_driver == null) throw new Exception("Driver não foi inicializado!");
            return ((ITakesScreenshot)_driver).GetScreenshot();
        }

        private string GetDriverPath(string fileName)
        {
            return Path.Combine(_currentPath, fileName);
        }

        protected virtual void LoginCorporeRm(string user, string password, string aliasName)
        {
            if (_driver == null) throw new Exception("Driver não foi inicializado.");

            // Each field is cleared before typing so text already in it is not joined with the new
            // value.
            _driver.FindElement(By.Id("txtUser")).Clear();
            _driver.FindElement(By.Id("txtUser")).SendKeys(user);
            _driver.FindElement(By.Id("txtPass")).Clear();
            _driver.FindElement(By.Id("txtPass")).SendKeys(password);

            SelectElement dropDownAlias = new SelectElement(_driver.FindElement(By.Id("ddlAlias")));
            // Picks the option by visible text; a missing alias makes SelectByText throw
            // NoSuchElementException before the login button is clicked.
            dropDownAlias.SelectByText(aliasName);

            _driver.FindElement(By.Id("btnLogin")).Click();
        }

        protected virtual void ExecuteJavaScript(string script)
        {
            if (_driver == null) throw new Exception("Driver não foi inicializado.");
            ((IJavaScriptExecutor)_driver).ExecuteScript(script);
        }

        /// <summary>
        /// The values in args reach the script through its arguments array.
        /// </summary>
        protected virtual void ExecuteJavaScript(string script, params object[] args)
        {
            if (_driver == null) throw new Exception("Driver não foi inicializado.");
            ((IJavaScriptExecutor)_driver).ExecuteScript(script, args);
        }

        /// <summary>
        /// Works on the driver passed in, not the stored one; any exception, including a timeout,
        /// becomes false instead of being thrown.
        /// </summary>
        protected virtual bool WaitElementInvisible(IWebDriver driver, By by, int timeout)
        {
            try
            {
                var wait = new WebDriverWait(driver, TimeSpan.FromSeconds(timeout));
                bool ele = wait.Until(ExpectedConditions.InvisibilityOfElementLocated(by));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        protected virtual bool WaitElementToBeClickable(IWebDriver driver, By by, int timeout)
        {
            try
            {
                var wait = new WebDriverWait(driver, TimeSpan.FromSeconds(timeout));
                // Returns true once the element is visible and enabled within the timeout.
                IWebElement ele = wait.Until(ExpectedConditions.ElementToBeClickable(by));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        protected virtual bool WaitElement(IWebDriver driver, By by, Func<IWebDriver, IWebElement> expectedCondition, int timeout)
        {
            try
            {
                var wait = new WebDriverWait(driver, TimeSpan.FromSeconds(timeout));
                // The given condition alone decides success: the wait ends as soon as it returns
                // an element.
                IWebElement ele = wait.Until(expectedCondition);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void Dispose()
        {
            // Does nothing when no driver was created; after Quit it acts on that same instance.
            _driver?.Dispose();
        }
    }
}
