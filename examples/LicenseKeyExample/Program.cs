/*
 * Runs one licence key round trip from the command line. It encodes the image named by the first
 * argument as the logo and fills a product code for a sample client, with two granted modules
 * valid from today for one year. It writes the encoded key to the file named by the second
 * argument, then decodes that file and prints what came back. It exits with 1 on a wrong argument
 * count, a null logo or a key that does not decode, and with 0 otherwise.
 */
using System;
using System.IO;
using DllProductCodeGenerator;

//Usage: dotnet run --project examples/LicenseKeyExample -- LOGO.png KEY.lic
if (args.Length != 2)
{
    Console.Error.WriteLine("usage: LicenseKeyExample LOGO.png KEY.lic");
    return 1;
}

ProductCodeService service = new ProductCodeService();
string logo = service.encodeLogo(File.ReadAllBytes(args[0]));
// encodeLogo gives null while Chilkat stays locked, so no key is built then.
if (logo == null)
{
    Console.Error.WriteLine("Chilkat did not unlock: set CHILKAT_UNLOCK_CODE to a purchased unlock code.");
    return 1;
}

ProductCode productCode = new ProductCode();
productCode.firstName = "Anne";
productCode.lastName = "Durand";
productCode.userID = "U-42";
productCode.company = "Durand & Fils";
productCode.city = "Lyon";
productCode.country = "France";
productCode.logo = logo;
// The logo type is the extension without its dot, e.g. "LOGO.png" gives "png".
productCode.logoType = Path.GetExtension(args[0]).TrimStart('.');
productCode.issuedDate = DateTime.Today;
productCode.expiredDate = DateTime.Today.AddYears(1);
foreach (string[] module in new[] { new[] { "M1", "Sales" }, new[] { "M2", "Stock" } })
{
    ModulePermission modulePermission = new ModulePermission();
    modulePermission.moduleID = module[0];
    modulePermission.moduleName = module[1];
    modulePermission.permission = true;
    productCode.addModulePermission(modulePermission);
}

new FileWriter().write2Text(args[1], service.encode(productCode).encodedProductCode);
// The key is read back from the file just written, so the file path is exercised as well as
// decoding.
ProductCode decoded = service.decodeFromLicenseKeyFile(args[1]);
if (decoded == null)
{
    Console.Error.WriteLine("The licence key in " + args[1] + " did not decode.");
    return 1;
}

Console.WriteLine("Client: " + decoded.firstName + " " + decoded.lastName + " (" + decoded.userID + "), "
    + decoded.company + ", " + decoded.city + ", " + decoded.country);
foreach (ModulePermission modulePermission in decoded.modulePermissionList)
{
    Console.WriteLine("Module: " + modulePermission.moduleID + " " + modulePermission.moduleName + " " + modulePermission.permission);
}
Console.WriteLine("Issued: " + decoded.issuedDate.ToString("yyyy-MM-dd") + ", expires: " + decoded.expiredDate.ToString("yyyy-MM-dd"));
Console.WriteLine("Logo: " + (decoded.imageLogo == null ? "none" : decoded.imageLogo.Width + "x" + decoded.imageLogo.Height));
return 0;
