/*
 * Wraps one Selenium driver held in the WebDriver property, which is set by UpdateWebDriver or by
 * building a ChromeDriver in SetupChromeDriver. Until one of these runs, every driver-using action
 * throws InvalidOperationException through ThrowIfDriverIsNotValid. The id and CSS selector
 * overloads turn their text into a By and forward to the By-based method, so the checks for each
 * action live in one place. Waits go through WaitForCondition, and drags build an Actions chain
 * against the same driver. Quit ends the browser session but leaves the property set.
 */
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using OpenQA.Selenium.Interactions;
using OpenQA.Selenium.Support.UI;
using SeleniumExtras.WaitHelpers;
using System;
using System.Drawing;
using System.IO;

namespace AlraLio.Engine.Selenium.Internal
{
    public class SeleniumWebDriverManager : ISeleniumWebDriverManager
    {
        /// <summary>
        /// The private setter limits changes to the two setup paths, and replacing the driver does
        /// not call Quit on the one held before.
        /// </summary>
        public IWebDriver WebDriver { get; private set; }

        public void UpdateWebDriver(IWebDriver webDriver)
        {
            // For a reference type, default is null, so this rejects a null driver before it
            // replaces the current one.
            if (webDriver == default)
                throw new ArgumentNullException("O Web Driver é nulo.");
            this.WebDriver = webDriver;
        }

        public void SetupChromeDriver(string chromeDriverDirectoryPath)
        {
            // Forwards a fresh ChromeOptions that carries no settings of its own.
            SetupChromeDriver(chromeDriverDirectoryPath, new ChromeOptions());
        }

        public void SetupChromeDriver(string chromeDriverDirectoryPath, ChromeOptions options)
        {
            // The path is checked before construction, so a null, blank or missing directory fails
            // with ArgumentException and the current driver stays as it was.
            if (!IsChromeDriverDirectoryPathValid(chromeDriverDirectoryPath))
                throw new ArgumentException($"O diretório do chrome driver '{chromeDriverDirectoryPath}' não é válido.");
            // The property is assigned only after construction succeeds, so on failure WebDriver
            // keeps its prior value. Any failure is rethrown as InvalidOperationException with the
            // original message and stack trace folded into the text.
            try
            {
                this.WebDriver = new ChromeDriver(chromeDriverDirectoryPath, options);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException($"Não foi possível instânciar o Chrome Driver, possíveis erros: {Environment.NewLine}- O Caminho de instalação do Chrome não é o padrão (Program Files), favor excluir a pasta 'C:\\Users\\{{SEU_USUARIO}}\\AppData\\Local\\Google\\Chrome\\Application.'{Environment.NewLine}Exception: {ex.Message}. StackTrace: {ex.StackTrace}.");
            }
        }

        public void GoToUrl(string url)
        {
            ThrowIfDriverIsNotValid();
            this.WebDriver.Navigate().GoToUrl(url);
        }

        public void GoToUrl(Uri uri)
        {
            ThrowIfDriverIsNotValid();
            this.WebDriver.Navigate()
                          .GoToUrl(uri);
        }

        public void Maximize()
        {
            ThrowIfDriverIsNotValid();
            this.WebDriver.Manage()
                          .Window
                          .Maximize();
        }

        public void UpdateWindowSize(int width, int heigth)
        {
            ThrowIfDriverIsNotValid();
            // The driver is checked first, so with no driver InvalidOperationException wins.
            // Otherwise both sizes must be at least 1: for example, (800, 0) throws
            // ArgumentException before the window is touched.
            ThrowIfInvalidWidthOrHeight(width, heigth);
            this.WebDriver.Manage()
                          .Window
                          .Size = new Size(width, heigth);
        }

        private void ThrowIfInvalidWidthOrHeight(int width, int height)
        {
            if (width <= 0 || height <= 0)
                throw new ArgumentException("A largura ou altura deve ser maior que 0.");
        }

        public void SendKeysByElementId(string elementId, string content)
        {
            SendKeys(By.Id(elementId), content);
        }

        public void SendKeysCssSelector(string cssSelector, string content)
        {
            SendKeys(By.CssSelector(cssSelector), content);
        }

        public void SendKeys(By by, string content)
        {
            // The driver's FindElement throws when nothing matches, so no text is typed into any
            // element.
            ThrowIfDriverIsNotValid();
            this.WebDriver.FindElement(by)
                          .SendKeys(content);
        }

        public void ClickByElementId(string elementId)
        {
            Click(By.Id(elementId));
        }

        public void ClickByCssSelector(string cssSelector)
        {
            Click(By.CssSelector(cssSelector));
        }

        public void Click(By by)
        {
            ThrowIfDriverIsNotValid();
            this.WebDriver.FindElement(by)
                          .Click();
        }

        public IWebElement WaitByElementIdUntilElementExists(string elementId, int seconds)
        {
            return WaitByUntilElementExists(By.Id(elementId), seconds);
        }

        public IWebElement WaitByElementIdUntilElementBeClickable(string elementId, int seconds)
        {
            return WaitByUntilElementBeClickable(By.Id(elementId), seconds);
        }

        public IWebElement WaitByUntilElementExists(By by, int seconds)
        {
            return WaitForCondition(ExpectedConditions.ElementExists(by), seconds);
        }

        public IWebElement WaitByUntilElementBeClickable(By by, int seconds)
        {
            return WaitForCondition(ExpectedConditions.ElementToBeClickable(by), seconds);
        }

        public IWebElement WaitByCssSelectorUntilElementExists(string selector, int seconds)
        {
            // Builds the condition directly rather than through WaitByUntilElementExists, which
            // gives the same result for a CSS selector.
            return WaitForCondition(ExpectedConditions.ElementExists(By.CssSelector(selector)), seconds);
        }

        public IWebElement WaitByCssSelectorUntilElementBeClickable(string selector, int seconds)
        {
            return WaitForCondition(ExpectedConditions.ElementToBeClickable(By.CssSelector(selector)), seconds);
        }

        public IWebElement WaitForCondition(Func<IWebDriver, IWebElement> expectedCondition, int seconds)
        {
            ThrowIfDriverIsNotValid();
            // WebDriverWait polls the condition until it returns a non-null element, which is then
            // returned. If the time runs out first, it throws WebDriverTimeoutException.
            return new WebDriverWait(this.WebDriver,
                                     TimeSpan.FromSeconds(seconds))
                                     .Until(expectedCondition);
        }

        public void DragSourceElementByIdToOffset(string elementId, int x, int y)
        {
            DragSourceElementToOffset(By.Id(elementId), x, y);
        }

        public void DragSourceElementByCssSelectorToOffset(string cssSelector, int x, int y)
        {
            DragSourceElementToOffset(By.CssSelector(cssSelector), x, y);
        }

        public void DragSourceElementToOffset(By by, int x, int y)
        {
            ThrowIfDriverIsNotValid();
            var actions = new Actions(this.WebDriver);
            // Uses FindElement, so a null By throws ArgumentNullException. x and y move the
            // pointer from the pressed source element in pixels: for example, (50, -20) drops 50
            // to the right and 20 up.
            var sourceElement = FindElement(by);
            actions.DragAndDropToOffset(sourceElement, x, y)
                   .Build()
                   .Perform();
        }

        public void DragSourceElementToTargetById(string sourceElementId, string targetElementId)
        {
            DragSourceElementToTarget(By.Id(sourceElementId), By.Id(targetElementId));
        }

        public void DragSourceElementToTargetByCssSelector(string sourceElementCssSelector, string targetElementCssSelector)
        {
            DragSourceElementToTarget(By.CssSelector(sourceElementCssSelector), By.CssSelector(targetElementCssSelector));
        }

        public void DragSourceElementToTarget(By sourceBy, By targetBy)
        {
            ThrowIfDriverIsNotValid();
            var actions = new Actions(this.WebDriver);
            // Both elements are resolved before any action is performed, so a missing target fails
            // without the source ever being pressed.
            var sourceElement = FindElement(sourceBy);
            var targetElement = FindElement(targetBy);
            actions.DragAndDrop(sourceElement, targetElement)
                   .Build()
                   .Perform();
        }

        public void Quit()
        {
            ThrowIfDriverIsNotValid();
            // The reference stays set after Quit, so ThrowIfDriverIsNotValid no longer blocks
            // later calls; a new driver must be set to continue.
            this.WebDriver.Quit();
        }

        public IWebElement FindElement(By by)
        {
            // The null check comes before the driver check, so a null By reports
            // ArgumentNullException even when no driver is set.
            if (by == default)
                throw new ArgumentNullException(nameof(by));
            ThrowIfDriverIsNotValid();
            return this.WebDriver.FindElement(by);
        }

        public IWebElement FindElementById(string id)
        {
            // Only this member rejects a null or empty id; the other id-based members pass the
            // text straight to By.Id.
            if (string.IsNullOrEmpty(id))
                throw new ArgumentException("Id não informado");
            return FindElement(By.Id(id));
        }

        private static bool IsChromeDriverDirectoryPathValid(string chromeDriverDirectoryPath)
        {
            // Whitespace-only paths are refused before Directory.Exists is consulted.
            return !string.IsNullOrWhiteSpace(chromeDriverDirectoryPath) && Directory.Exists(chromeDriverDirectoryPath);
        }

        private void ThrowIfDriverIsNotValid()
        {
            // This guard is shared by every member that touches the driver.
            if (this.WebDriver == default)
                throw new InvalidOperationException("Não foi possível executar a ação, o driver não estava instanciado.");
        }
    }
}
