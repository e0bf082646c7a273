/*
 * Keeps the tree view's backup data in an XML file in the user's app-data DATA folder, alongside a
 * .xbak backup file. LoadFile asks CFile.LoadFileSet whether to go on, then deserializes the XML.
 * It retries while no load has succeeded and flgShowError is still true. If nothing was loaded, it
 * writes the in-memory data back through SaveFile.
 */
using VGControl;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;

namespace DllShare
{
   public class CSetupDataBackup
   {
      static public void LoadFile(ref CTreeViewData Data)
      {
         bool flgLoadEnd = false;
         bool flgShowError = false;
         string strCurrent = CApp.GetUserAppDataPath() + "\\DATA\\SetupData.xml";
         string strBackup = CApp.GetUserAppDataPath() + "\\DATA\\SetupData.xbak";
         do
         {
            if (CFile.LoadFileSet(ref flgShowError, strCurrent, strBackup) == false)
            {
               break;
            }

            XmlSerializer serializer =
                new XmlSerializer(typeof(CTreeViewBackupData));
            XmlReaderSettings settings = new XmlReaderSettings();
            // Turning off character checking lets the reader accept characters outside the
            // XML-allowed range instead of throwing.
            settings.CheckCharacters = false;
            using (System.IO.StreamReader sr = new System.IO.StreamReader(strCurrent))
            {
               using (XmlReader reader = XmlReader.Create(sr, settings))
               {
                  try
                  {
                     CTreeViewBackupData temp;
                     temp = (CTreeViewBackupData)serializer.Deserialize(reader);
                     // BData is replaced only after deserializing succeeds, so a failed attempt
                     // leaves the caller's previous data in place.
                     Data.BData = temp;
                     flgLoadEnd = true;
                  }
                  catch 
                  {
                     CFile.LoadErrorAction(ref flgShowError, "SetupDataファイル");
                  }
               }
            }
         } while (flgLoadEnd == false && flgShowError == true);

         // This also runs when LoadFileSet returned false, so the current BData is saved and the
         // file is recreated.
         if (flgLoadEnd == false)
         {
            SaveFile(Data.BData);
         }
      }

      static public void SaveFile(CTreeViewBackupData Data)
      {
         try
         {
            string strFilePath = CApp.GetUserAppDataPath() + "\\DATA";
            Directory.CreateDirectory(strFilePath);
            string CurrentFileUri = strFilePath + "\\SetupData.xml";
            string BackupFileUri = strFilePath + "\\SetupData.xbak";
            // The backup runs before the StreamWriter opens the path, because opening it truncates
            // the existing XML.
            CFile.FileBackup(CurrentFileUri, BackupFileUri);

            System.Xml.Serialization.XmlSerializer serializer =
                new System.Xml.Serialization.XmlSerializer(typeof(CTreeViewBackupData));
            using (System.IO.StreamWriter sw =
                   new System.IO.StreamWriter(CurrentFileUri))
            {
               serializer.Serialize(sw, Data);
               sw.Flush();
            }
         }
         catch
         {
            MessageBox.Show(@"SystemDataを保存できません。");
         }
      }
   }
}
