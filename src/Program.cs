/*
 * Starts a Windows Forms program only when no other copy holds a machine-wide mutex named after
 * the entry assembly's GUID attribute. It then loads one embedded license document into the Aspose
 * Email, Words and Cells license objects. Any failure is shown in a message box and startup
 * carries on. After constructing CForLaunchUp, it kills every process whose name matches the
 * application title while the mutex is still held.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.IO;
using System.Text;
using Aspose.Email;

namespace BelsaNor
{
    static class Program
    {
        /// <summary>
        /// Main encodes this XML as UTF-8 and hands the bytes to each Aspose license class.
        /// </summary>
        const string strLicense = @"<?xml version=""1.0""?>
<License>
 <Data>
    <LicensedTo>Example Software Ltd</LicensedTo>
    <EmailTo>licensing@vendor.example</EmailTo>
    <LicenseType>Developer OEM</LicenseType>
    <LicenseNote>One Developer And Unlimited Deployment Locations</LicenseNote>
    <OrderID>YOUR_ORDER_ID</OrderID>
    <UserID>YOUR_USER_ID</UserID>
    <OEM>This is a redistributable license</OEM>
    <Products>
      <Product>Aspose.Total for .NET</Product>
    </Products>
    <EditionType>Professional</EditionType>
    <SerialNumber>YOUR_SERIAL_NUMBER</SerialNumber>
    <SubscriptionExpiry>20211221</SubscriptionExpiry>
    <LicenseVersion>3.0</LicenseVersion>
    <LicenseInstructions>https://purchase.aspose.com/policies/use-license</LicenseInstructions>
  </Data>
<Signature>YOUR_LICENSE_SIGNATURE</Signature>
</License>";

        /// <summary>
        /// Windows Forms and the message boxes below need a single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main()
        {

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            var appValue = Assembly.GetEntryAssembly();
            // GetCustomAttribute returns null when the assembly has no GuidAttribute, so reading
            // Value then throws before any mutex exists.
            var appGuidAttribute = appValue.GetCustomAttribute<GuidAttribute>();
            string appGuid = appGuidAttribute.Value;

            // The Global prefix puts the mutex in the namespace shared by all sessions, so a copy
            // started in another user session is refused too.
            using (Mutex mutex = new Mutex(false, @"Global\" + appGuid))
            {
                // A zero timeout polls without blocking, and false means another instance already
                // owns the mutex.
                if (!mutex.WaitOne(0, false))
                {
                    TopMostMessageBox.Show("An instance of the application is already running.", "Kernel Outlook Attachment Extractor",
        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                try
                {
                    // insert the valid license xml in the strLicense variable
                    byte[] bTemp = Encoding.UTF8.GetBytes(strLicense);

                    // Each SetLicense call gets its own stream, because reading a stream leaves
                    // its position at the end.
                    MemoryStream stream = new MemoryStream(bTemp);
                    MemoryStream stream2 = new MemoryStream(bTemp);
                    MemoryStream stream3 = new MemoryStream(bTemp);

                    License license = new License();
                    Aspose.Words.License words = new Aspose.Words.License();
                    Aspose.Cells.License cellslicense = new Aspose.Cells.License();

                    words.SetLicense(stream3);
                    license.SetLicense(stream);
                    cellslicense.SetLicense(stream2);
                }
                catch (System.Exception ex)
                {
                    // A license failure is only reported and does not stop startup.
                    TopMostMessageBox.Show(ex.Message , "Kernel Outlook Attachment Extractor",
        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                //------- End Initialize the application 
            
                    new CForLaunchUp();
                // GetProcessesByName matches names without the .exe extension. An empty array
                // skips the loop, and the current process is also killed if its name matches.
                Process[] appInstances = Process.GetProcessesByName("Kernel Outlook Attachment Extractor");
                if (appInstances.Length > 0)
                {
                    foreach (Process appInstance in appInstances)
                    {
                        appInstance.Kill();
                    }
                }
            }
        }
    }
}
