/*
 * Tests ProductCodeService and ProductCode in several ways: a product code is encoded to a licence
 * key and decoded back, both directly and through a key file, and the logo makes a base64 round
 * trip. Other tests cover the XML form, the module permission list, and the null answers for bad
 * input or a locked Chilkat. xUnit builds a new instance for every test, so the constructor sets
 * the stub's static Licence.Unlocked flag before each one and Dispose deletes that instance's temp
 * file. Two helpers build one fixed product code and check a decoded code against it field by
 * field.
 */
using System;
using System.IO;
using DllProductCodeGenerator;
using Xunit;

namespace DllProductCodeGenerator.Tests
{
    // One class: the tests share the static licence flag, so they must not run in parallel.
    public class ProductCodeTests : IDisposable
    {
        //A 3x2 PNG
        private static readonly byte[] PNG = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAMAAAACCAIAAAASFvFNAAAAEElEQVR4nGP4z8AAQQxwFgBB0gX7h/C5SAAAAABJRU5ErkJggg==");

        private readonly ProductCodeService service = new ProductCodeService();
        /// <summary>
        /// Path.GetTempFileName creates an empty file for each test instance; Dispose removes it
        /// even when the test did not write to it.
        /// </summary>
        private readonly string keyFile = Path.GetTempFileName();

        public ProductCodeTests()
        {
            // One test turns the shared flag off, so each test must turn it back on here;
            // otherwise the run order would decide which tests pass.
            Chilkat.Licence.Unlocked = true;
        }

        public void Dispose()
        {
            File.Delete(keyFile);
        }

        private static ModulePermission module(string id, string name, bool permission)
        {
            ModulePermission modulePermission = new ModulePermission();
            modulePermission.moduleID = id;
            modulePermission.moduleName = name;
            modulePermission.permission = permission;
            return modulePermission;
        }

        /// <summary>
        /// Every text field is filled and two modules are added, one granted and one refused, so a
        /// field or flag lost in a round trip shows up in assertSame. The logo is a parameter so
        /// tests can pass an encoded PNG, plain text or an empty string.
        /// </summary>
        private ProductCode productCode(string logo)
        {
            ProductCode productCode = new ProductCode();
            productCode.firstName = "Anne";
            productCode.lastName = "Durand";
            productCode.userID = "U-42";
            productCode.company = "Durand & Fils";
            productCode.address = "3 rue des Lilas";
            productCode.city = "Lyon";
            productCode.country = "France";
            productCode.telephone = "+33 4 00 00 00";
            productCode.fax = "+33 4 00 00 01";
            productCode.logo = logo;
            productCode.logoType = "png";
            productCode.website = "example.org";
            productCode.email = "anne@example.org";
            productCode.district = "2e";
            productCode.keyType = Defines.ProductCodeTypes.KEY_UN_LIMITED;
            productCode.version = "2.1";
            productCode.warranty = Defines.ProductCodeTypes.KEY_WARRANTY;
            // Both dates carry hours and minutes, so a round trip that kept only the day would
            // fail the exact DateTime equality in assertSame.
            productCode.issuedDate = new DateTime(2026, 1, 15, 9, 30, 0);
            productCode.expiredDate = new DateTime(2027, 1, 14, 18, 0, 0);
            productCode.addModulePermission(module("M1", "Sales", true));
            productCode.addModulePermission(module("M2", "Stock", false));
            return productCode;
        }

        private static void assertSame(ProductCode expected, ProductCode actual)
        {
            Assert.NotNull(actual);
            // The text fields are compared as two arrays in one assertion, so a failure prints
            // every expected and actual value side by side.
            Assert.Equal(
                new[] { expected.firstName, expected.lastName, expected.userID, expected.company, expected.address,
                    expected.city, expected.country, expected.telephone, expected.fax, expected.logo, expected.logoType,
                    expected.website, expected.email, expected.district, expected.keyType, expected.version, expected.warranty },
                new[] { actual.firstName, actual.lastName, actual.userID, actual.company, actual.address,
                    actual.city, actual.country, actual.telephone, actual.fax, actual.logo, actual.logoType,
                    actual.website, actual.email, actual.district, actual.keyType, actual.version, actual.warranty });
            Assert.Equal(expected.issuedDate, actual.issuedDate);
            Assert.Equal(expected.expiredDate, actual.expiredDate);
            // The count is fixed at 2 because every code compared here is built by productCode,
            // which adds exactly two modules.
            Assert.Equal(2, actual.modulePermissionList.Count);
            foreach (ModulePermission modulePermission in expected.modulePermissionList)
            {
                // Each module is looked up by its ID, so the order of the decoded list does not
                // matter; a missing ID would give null and fail on the next line.
                ModulePermission found = actual.findModulePermission(modulePermission.moduleID);
                Assert.Equal(modulePermission.moduleName, found.moduleName);
                Assert.Equal(modulePermission.permission, found.permission);
            }
        }

        [Fact]
        public void encodeGivesAKeyThatIsNotTheXmlInPlainText()
        {
            string key = service.encode(productCode(service.encodeLogo(PNG))).encodedProductCode;

            Assert.False(string.IsNullOrEmpty(key));
            // The key must hold neither the XML element name nor a client's name, so it cannot be
            // the XML text as written.
            Assert.DoesNotContain("ProductCode", key);
            Assert.DoesNotContain("Durand", key);
        }

        [Fact]
        public void decodeGivesBackEveryFieldModuleDateAndTheLogoImage()
        {
            ProductCode expected = productCode(service.encodeLogo(PNG));

            ProductCode decoded = service.decode(service.encode(expected).encodedProductCode);

            assertSame(expected, decoded);
            // The PNG above is 3 pixels wide and 2 high, so the decoded image must have exactly
            // those sizes.
            Assert.Equal(3, decoded.imageLogo.Width);
            Assert.Equal(2, decoded.imageLogo.Height);
        }

        [Fact]
        public void licenseKeyFileKeepsTheKeyAndDecodesToTheProductCode()
        {
            ProductCode expected = productCode(service.encodeLogo(PNG));
            string key = service.encode(expected).encodedProductCode;

            new FileWriter().write2Text(keyFile, key);

            // getLicenseKeyFromFile must give back exactly the text that was written, with nothing
            // added or trimmed.
            Assert.Equal(key, service.getLicenseKeyFromFile(keyFile));
            assertSame(expected, service.decodeFromLicenseKeyFile(keyFile));
        }

        [Fact]
        public void decodeLogoGivesBackTheBytesOfEncodeLogo()
        {
            Assert.Equal(PNG, service.decodeLogo(service.encodeLogo(PNG)));
        }

        [Fact]
        public void fromXmlReadsBackWhatToStringWrites()
        {
            ProductCode expected = productCode("logo text");

            // "logo text" is not an image; toString and fromXML only carry it as text, so the XML
            // round trip still matches.
            assertSame(expected, ProductCode.fromXML(expected.toString()));
        }

        [Fact]
        public void modulePermissionsAreAddedFoundAndRemoved()
        {
            ProductCode productCode = new ProductCode();

            Assert.True(productCode.addModulePermission(module("M1", "Sales", true)));
            Assert.True(productCode.checkExistsModulePermission("M1"));
            Assert.Equal("Sales", productCode.findModulePermission("M1").moduleName);
            Assert.True(productCode.removeModulePermission("M1"));
            Assert.False(productCode.checkExistsModulePermission("M1"));
        }

        [Fact]
        public void modulePermissionsRefuseNullADuplicateIdAndAnUnknownId()
        {
            ProductCode productCode = new ProductCode();
            productCode.addModulePermission(module("M1", "Sales", true));

            Assert.False(productCode.addModulePermission(null));
            // A second module with an ID already present is refused even with another name and
            // permission, and the list keeps one entry.
            Assert.False(productCode.addModulePermission(module("M1", "Stock", false)));
            Assert.Single(productCode.modulePermissionList);
            Assert.False(productCode.removeModulePermission("M9"));
            Assert.Null(productCode.findModulePermission("M9"));
        }

        [Fact]
        public void fromXmlRefusesTextThatIsNotXmlAndXmlThatBreaksTheDtd()
        {
            Assert.Null(ProductCode.fromXML("not a product code"));
            // The XML of a product code with no fields set is refused like text that is not XML at
            // all.
            Assert.Null(ProductCode.fromXML(new ProductCode().toString()));
        }

        [Fact]
        public void decodeAnswersNullForTextThatIsNotAKey()
        {
            Assert.Null(service.decode("not a licence key"));
        }

        [Fact]
        public void decodeOfAProductCodeWithAnEmptyLogoHasNoImage()
        {
            // An empty logo still round-trips as an empty string, but no image is built from it.
            ProductCode expected = productCode("");

            ProductCode decoded = service.decode(service.encode(expected).encodedProductCode);

            assertSame(expected, decoded);
            Assert.Null(decoded.imageLogo);
        }

        [Fact]
        public void theLibraryStopsAtTheUnlockCheckWhileChilkatIsLocked()
        {
            // With the flag off, every stub UnlockComponent answers false, so encodeLogo gives
            // null; the next test's constructor turns the flag back on.
            Chilkat.Licence.Unlocked = false;

            Assert.Null(service.encodeLogo(PNG));
        }
    }
}
