/*
 * Checks a notice server for a newer APN database and, if the user agrees, downloads it and
 * installs it in place of the local database file, all inside one small dialog whose text follows
 * the UI language. The constructor reads the logging switch and the installed version from the
 * registry, picks the strings, clears old temp files and starts a background download of a version
 * XML file. That download's completion handler compares the two versions and enables the update
 * button. Clicking the button starts a second background download, whose handler checks and moves
 * the file and records the time and version in the registry. Both handlers marshal back to the UI
 * thread. A timer animates the icon while a download runs, and closing the dialog notifies other
 * windows by title.
 */
using System;
using System.Drawing;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.Win32;
using System.Globalization;

namespace UpdateAPN
{
	/// <summary>
	/// Holds every piece of state for one run in its fields, which the constructor, the two
	/// download-completion handlers, the animation timer and the close handler read and change in
	/// turn.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button button_Download;
		private System.Windows.Forms.Label label_Info;
		private System.Windows.Forms.Label label_Icon;
		private System.Windows.Forms.Timer timer_Animation;

		/// <summary>
		/// Eight frames of the busy animation, shown in turn by timer_Animation_Tick. Each one
		/// stays null when its PNG is missing from the brand folder, and the icon label is then
		/// blank for that frame.
		/// </summary>
		private System.Drawing.Image Image_Send_0 = null; 
		private System.Drawing.Image Image_Send_1 = null; 
		private System.Drawing.Image Image_Send_2 = null; 
		private System.Drawing.Image Image_Send_3 = null; 
		private System.Drawing.Image Image_Send_4 = null; 
		private System.Drawing.Image Image_Send_5 = null; 
		private System.Drawing.Image Image_Send_6 = null; 
		private System.Drawing.Image Image_Send_7 = null; 
		/// <summary>
		/// Icons set by the constructor and the completion handlers: success after an install,
		/// error after a failed check or download, info while the check runs or waits for the user.
		/// LoadImageFile loads them, and each stays null if its file is missing.
		/// </summary>
		private System.Drawing.Image Image_Success = null; 
		private System.Drawing.Image Image_Error = null; 
		private System.Drawing.Image Image_Info = null; 
		
		// Message string for UI display 
		private string szMsg_UpdateStart = null; 
		private string szMsg_UpdateSuccess = null; 
		private string szMsg_UpdateFail = null; 
		private string szMsg_VersionCheck = null; 
		private string szMsg_VersionCheck_NoNeed = null; 
		private string szMsg_VersionCheck_Success = null; 
		private string szMsg_VersionCheck_Fail = null; 
		/// <summary>
		/// Caption given to the Cancel button once there is nothing left to do, so the same button
		/// then reads as a confirmation and still closes the form.
		/// </summary>
		private string szMsg_OK = null; 
		/// <summary>
		/// True only when the Log subkey has EnableLog_APN equal to "1". It stays false until the
		/// constructor reads that value, so writeLog drops any message sent before then.
		/// </summary>
		private bool bLog;
		private string reg_Log;
		private string fAPN_File = null;	// current APN database file in the same directory 
		private string fAPN_Tmp = null;	// the temp APN database file to download from web 
		private string fAPN_Version = null;	// the temp version file to download from web 
		/// <summary>
		/// Subkey path used in both hives. Under HKEY_CURRENT_USER it holds the installed version,
		/// the update time and the window flag; under HKEY_LOCAL_MACHINE it holds the brand number
		/// that LoadImageFile reads.
		/// </summary>
		private string reg_Key = null; 
		private string reg_LOG_Key = null;
		private string reg_APNVersion = null; 
		/// <summary>
		/// Version assumed when the registry has none, set once in the constructor.
		/// </summary>
		private string EMBEDDED_APN_VERSION = null; 
		/// <summary>
		/// Installed database version, taken from the registry or the fallback. The version check
		/// compares it with the server's value.
		/// </summary>
		private string CURRENT_APN_VERSION = null; 
		/// <summary>
		/// Starts as a copy of the installed version and is replaced by the text of the server's
		/// APNVersion element. After a successful install it is written to the registry as the new
		/// installed version.
		/// </summary>
		private string TEMP_APN_VERSION = null;
		/// <summary>
		/// After the constructor this holds the per-user local application data folder plus the
		/// product's Log subfolder, which also receives both temp files.
		/// </summary>
		StringBuilder sbCPPLogPath = new StringBuilder("", 260);	// SHGetFolderPath needs a buffer of at least MAX_PATH characters.
		/// <summary>
		/// Index of the next animation frame, kept between 0 and 7 by the tick handler.
		/// </summary>
		private int iIndex = 0; 
		/// <summary>
		/// Becomes true once the check finds no newer version or an install succeeds. Form1_Closing
		/// turns it into the parameters of the message it sends.
		/// </summary>
		private bool bIsUpdated = false; 
		
		private System.Windows.Forms.Button button_OK;

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Named mutex created by the version-check completion handler. The static field keeps the
		/// object referenced for the life of the process, so a later creation under the same name,
		/// here or in another process, reports the name as existing.
		/// </summary>
		private static System.Threading.Mutex hAPNVersion;
		/// <summary>
		/// Set only by button_OK_Click, just before closing. The install completion handler checks
		/// it twice and skips its remaining work when it is true.
		/// </summary>
		private bool bFormClosing = false;
		// Base address of the notice server: APN_NOTICE_SERVER, else the product's own server.
		private string szNoticeServer = Environment.GetEnvironmentVariable("APN_NOTICE_SERVER") ?? "http://notify.example/";


		[System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint="GetUserDefaultUILanguage")]
		static extern UInt16 GetUserDefaultUILanguage ();	

		/// <summary>
		/// Used by Form1_Closing to post a notification to other windows by handle. The call waits
		/// until the target window has handled the message.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint="SendMessage")]
		static extern int SendMessage (int hWnd, int Msg, int wParam, int lParam);
  
		/// <summary>
		/// Finds a top-level window by class name or caption. A null class name matches any class,
		/// and the result is 0 when no window matches.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint="FindWindow")]
		static extern int FindWindow (string lpClassName, string lpWindowName);

		/// <summary>
		/// Writes a shell folder path into the caller's buffer. The constructor passes
		/// CSIDL_LOCAL_APPDATA to get the current user's local application data folder.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("shell32.dll", EntryPoint="SHGetFolderPath")]
		static extern int SHGetFolderPath(IntPtr hwndOwner, int nFolder,  IntPtr hToken, uint dwFlags, [System.Runtime.InteropServices.Out] System.Text.StringBuilder pszPath);



		/// <summary>
		/// Does all start-up work in order: controls, brand images, logging switch, installed
		/// version, language strings, temp paths, cleanup, and then the asynchronous version check
		/// with its animation. The constructor returns before the check finishes.
		/// </summary>
		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			writeLog("Init start - 1");

			// Initialize the registry string.
			reg_Key = "Software\\OEM\\3G Connection Manager";
			// Subkey holding the EnableLog_APN switch read below.
			reg_LOG_Key = "Software\\OEM\\3G Connection Manager\\Log";
			reg_APNVersion = "APNVersion";

			// Must come after reg_Key is set, because LoadImageFile opens that subkey under
			// HKEY_LOCAL_MACHINE to choose the image folder and window title.
			LoadImageFile();

			// Stays disabled until the version check confirms that a newer database exists.
			button_Download.Enabled = false; 
			bIsUpdated = false;
			bFormClosing = false;
			// Log check
			reg_Log = "";
			bLog = false;
			int CSIDL_LOCAL_APPDATA = 0x001c;
			// On success the buffer holds the local application data path, and the fixed suffix
			// appended next names the folder for the log and the two temp files.
			SHGetFolderPath(IntPtr.Zero, CSIDL_LOCAL_APPDATA, IntPtr.Zero, 0, sbCPPLogPath); 
			sbCPPLogPath.Append("\\OEM\\3G Connection Manager\\Log");
			// CreateDirectory also creates missing parent folders and does nothing if the folder
			// exists, so the log and temp-file writes below have a target.
			Directory.CreateDirectory(sbCPPLogPath.ToString());
			try {
				// OpenSubKey returns null for a missing key, which makes GetValue throw; the catch
				// then leaves logging off. A missing value converts to an empty string, so it does
				// not match "1" either. The key is opened writable, so a key the user may only
				// read also turns logging off.
				RegistryKey logKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(reg_LOG_Key, true); 		
				reg_Log =  Convert.ToString(logKey.GetValue("EnableLog_APN")); 
				if(reg_Log.CompareTo("1") == 0)
				{
					bLog = true;
				}

				logKey.Close(); 
						
			} 
			catch{bLog = false;}

			writeLog("Init start - 2");

			// Get current APN database version. Use this embedded version number if can't find in registry.
			EMBEDDED_APN_VERSION = "2.205"; 
			try {
				// A missing key or a missing APNVersion value throws here, and the catch falls
				// back to EMBEDDED_APN_VERSION.
				RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(reg_Key, true); 		
				CURRENT_APN_VERSION = regKey.GetValue(reg_APNVersion).ToString(); 
				regKey.Close(); 
			} catch {
				CURRENT_APN_VERSION = EMBEDDED_APN_VERSION; 
				writeLog("Can't find version information in registry. Use version " + CURRENT_APN_VERSION + " as default."); 
			}
			writeLog("Current APN db version: " + CURRENT_APN_VERSION); 
			// Copy to temp version. 
			TEMP_APN_VERSION = CURRENT_APN_VERSION; 

			// Chooses the dialog language from the two-letter UI culture name, such as "de" for
			// any German culture. Each branch sets both button captions and all eight messages, so
			// none of them stays null afterwards. Languages not listed take the English branch at
			// the end.
			String language = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName; 

			if(language.Equals("bg"))  // Bulgarian 
			{
				button_OK.Text = "Отказ";
				button_Download.Text = "Актуализация";
				szMsg_UpdateStart = "Актуализиране на APN базата данни.Моля изчакайте малко."; 
				szMsg_UpdateSuccess = "Актуализацията на APN базата данни е успешна.";
				szMsg_UpdateFail = "Неуспешна актуализация на APN базата данни.Причината може да е проблем с мрежата.Опитайте отново по-късно."; 
				szMsg_VersionCheck = "Проверка на версията на базата данни за APN.Моля изчакайте малко."; 
				szMsg_VersionCheck_NoNeed = "Няма по-нова база данни за APN.";
				szMsg_VersionCheck_Success = "Има по-нова версия на базата данни за APN. Щракнете върху „Актуализиране“, за да обновите вашата база данни за APN, или върху „Отмени“, за да приключите."; 
				szMsg_VersionCheck_Fail = "Неуспешно обновяване на информацията в базата данни за APN.Причината може да е проблем с мрежата.Опитайте отново по-късно."; 
				szMsg_OK = "OK"; 
			}
			else if(language.Equals("zh"))  // Chinese 
			{
				// Chinese is split by full culture name: zh-CN, zh-CHS and zh-SG get the
				// simplified-script strings, and every other Chinese culture gets the
				// traditional-script ones.
				if(CultureInfo.CurrentUICulture.ToString().Equals("zh-CN") || CultureInfo.CurrentUICulture.ToString().Equals("zh-CHS") || CultureInfo.CurrentUICulture.ToString().Equals("zh-SG")) 
				{
					// Simple Chinese 
					button_OK.Text = "取消";
					button_Download.Text = "更新";
					szMsg_UpdateStart = "正在更新 APN 数据库。请稍后。"; 
					szMsg_UpdateSuccess = "APN 数据库已更新。"; 
					szMsg_UpdateFail = "APN 数据库更新失败。可能是网络问题。请稍后再试。"; 
					szMsg_VersionCheck = "正在检查 APN 数据库版本。请稍后。"; 
					szMsg_VersionCheck_NoNeed = "无更新的 APN 数据库。"; 
					szMsg_VersionCheck_Success = "有更新的 APN 数据库版本。 单击“更新”更新 APN 数据库，单击“取消”则退出。";
					szMsg_VersionCheck_Fail = "无法获取 APN 数据库信息。可能是网络问题。请稍后再试。";
					szMsg_OK = "确定"; 
				}
				else 
				{
					// Other Chinese 
					button_OK.Text = "取消";
					button_Download.Text = "更新";
					szMsg_UpdateStart = "正在更新 APN 資料庫。請稍候。"; 
					szMsg_UpdateSuccess = "APN 資料庫已更新。"; 
					szMsg_UpdateFail = "APN 資料庫更新失敗。這可能是由網路問題所導致。請稍候再試。"; 
					szMsg_VersionCheck = "正在檢查 APN 資料庫版本。請稍候。"; 
					szMsg_VersionCheck_NoNeed = "沒有更新版本的 APN 資料庫可供下載。"; 
					szMsg_VersionCheck_Success = "有更新版本的 APN 資料庫可供下載。 請按一下「更新」更新您的 APN 資料庫，或按一下「取消」離開。";
					szMsg_VersionCheck_Fail = "無法取得 APN 資料庫資訊。這可能是由網路問題所導致。請稍候再試。";
					szMsg_OK = "確定"; 
				}
			}
			else if(language.Equals("cs"))  // Czech 
			{
				button_OK.Text = "Storno";
				button_Download.Text = "Aktualizovat";
				szMsg_UpdateStart = "Aktualizace databáze APN.Chvíli počkejte."; 
				szMsg_UpdateSuccess = "Databáze APN byla aktualizována.";
				szMsg_UpdateFail = "Aktualizace databáze APN se nezdařila.Může to být způsobeno problémem sítě.Opakujte akci později."; 
				szMsg_VersionCheck = "Probíhá kontrola verze databáze APN.Chvíli počkejte."; 
				szMsg_VersionCheck_NoNeed = "K dispozici není žádná novější databáze APN.";
				szMsg_VersionCheck_Success = "K dispozici je novější databáze APN. Klepnutím na položku „Aktualizovat“ provedete aktualizaci databáze APN nebo klepnutím na položku „Storno“ ukončíte."; 
				szMsg_VersionCheck_Fail = "Informace databáze APN nelze získat.Může to být způsobeno problémem sítě.Opakujte akci později."; 
				szMsg_OK = "OK"; 
			}
			else if(language.Equals("da"))  // Danish 
			{
				button_OK.Text = "Annuller";
				button_Download.Text = "Opdater";
				szMsg_UpdateStart = "Opdaterer APN-database.Vent et øjeblik."; 
				szMsg_UpdateSuccess = "APN-databasen opdateret.";
				szMsg_UpdateFail = "Opdatering af APN-database mislykkedes.Det kan skyldes et netværksproblem.Prøv igen senere."; 
				szMsg_VersionCheck = "Kontrollere APN-databaseversion.Vent et øjeblik."; 
				szMsg_VersionCheck_NoNeed = "Der er ingen nyere APN-database tilgængelig."; 
				szMsg_VersionCheck_Success = "Der er en nyere version af APN-databasen tilgængelig. Klik på \"Opdater\" for at opdatere din APN-database eller \"Annuller\" for at afslutte.";
				szMsg_VersionCheck_Fail = "Kunne ikke hente APN-databaseoplysningerne.Det kan skyldes et netværksproblem.Prøv igen senere."; 
				szMsg_OK = "OK"; 
			}
			else if(language.Equals("de"))  // German 
			{
				button_OK.Text = "Abbrechen";
				button_Download.Text = "Aktualisieren";
				szMsg_UpdateStart = "APN-Datenbank wird aktualisiert.Warten Sie einen Moment."; 
				szMsg_UpdateSuccess = "APN-Datenbank aktualisiert.";
				szMsg_UpdateFail = "APN-Datenbankaktualisierung fehlgeschlagen.Dies kann auf ein Netzproblem zurückzuführen sein.Versuchen Sie es später noch einmal."; 
				szMsg_VersionCheck = "APN-Datenbankversion wird geprüft.Warten Sie einen Moment."; 
				szMsg_VersionCheck_NoNeed = "Es ist keine neuere APN-Datenbank verfügbar.";
				szMsg_VersionCheck_Success = "Es ist eine neuere APN-Datenbankversion verfügbar. Klicken Sie auf \"Aktualisieren\", um die APN-Datenbank zu aktualisieren, oder auf \"Abbrechen\", um zu beenden."; 
				szMsg_VersionCheck_Fail = "APN-Datenbankinformationen können nicht abgerufen werden.Dies kann auf ein Netzproblem zurückzuführen sein.Versuchen Sie es später noch einmal."; 
				szMsg_OK = "OK"; 
			}
			else if(language.Equals("el"))  // Greek 
			{
				button_OK.Text = "Ακύρωση";
				button_Download.Text = "Ενημέρωση";
				szMsg_UpdateStart = "Εκτελείται ενημέρωση της βάσης δεδομένων APN.Παρακαλούμε περιμένετε ένα λεπτό."; 
				szMsg_UpdateSuccess = "Η βάση δεδομένων APN ενημερώθηκε.";
				szMsg_UpdateFail = "Η ενημέρωση της βάσης δεδομένων APN απέτυχε.Αυτό μπορεί να προκαλείται από πρόβλημα στο δίκτυο.Προσπαθήστε ξανά αργότερα."; 
				szMsg_VersionCheck = "Εκτελείται έλεγχος της έκδοσης της βάσης δεδομένων APN.Παρακαλούμε περιμένετε ένα λεπτό."; 
				szMsg_VersionCheck_NoNeed = "Δεν υπάρχει διαθέσιμη νεότερη βάση δεδομένων APN.";
				szMsg_VersionCheck_Success = "Υπάρχει διαθέσιμη νεότερη βάση δεδομένων APN. Κάντε κλικ στο \"Ενημέρωση\" για να ενημερώσετε τη βάση δεδομένων σας APN ή στο \"Ακύρωση\" για έξοδο."; 
				szMsg_VersionCheck_Fail = "Δεν είναι δυνατή η ανάκτηση πληροφοριών βάσης δεδομένων APN.Αυτό μπορεί να προκαλείται από πρόβλημα στο δίκτυο.Προσπαθήστε ξανά αργότερα."; 
				szMsg_OK = "OK"; 
			}
			else if(language.Equals("es"))  // Spanish 
			{
				button_OK.Text = "Cancelar";
				button_Download.Text = "Actualizar";
				szMsg_UpdateStart = "Actualizando base de datos APN.Espere un momento."; 
				szMsg_UpdateSuccess = "Base de datos APN actualizada.";
				szMsg_UpdateFail = "Fallo al actualizar base de datos APN.Esto puede deberse a un problema de red.Inténtelo de nuevo más tarde."; 
				szMsg_VersionCheck = "Comprobando versión de base de datos de APN.Espere un momento."; 
				szMsg_VersionCheck_NoNeed = "No hay disponible ninguna base de datos APN más nueva.";
				szMsg_VersionCheck_Success = "Hay disponible una versión más nueva de la base de datos APN. Haga clic en \"Actualizar\" para actualizar su base de datos APN o en \"Cancelar\" para salir."; 
				szMsg_VersionCheck_Fail = "No se puede recuperar la información de la base de datos APN.Esto puede deberse a un problema de red.Inténtelo de nuevo más tarde."; 
				szMsg_OK = "Aceptar"; 
			}
			else if(language.Equals("fi"))  // Finnish 
			{
				button_OK.Text = "Peruuta";
				button_Download.Text = "Päivitä";
				szMsg_UpdateStart = "Päivittämässä APN-tietokantaa.Odota hetki."; 
				szMsg_UpdateSuccess = "APN-tietokanta päivitetty.";
				szMsg_UpdateFail = "APN-tietokannan päivitys epäonnistui.Tämä voi aiheuttaa verkko-ongelman.Yritä myöhemmin uudestaan."; 
				szMsg_VersionCheck = "Tarkastamassa APN-tietokannan version.Odota hetki."; 
				szMsg_VersionCheck_NoNeed = "Uudempaa APN-tietokantaa ei ole saatavissa.";
				szMsg_VersionCheck_Success = "Uudempi APN-tietokannan versio on saatavissa. Napsauta \"Päivitä\" päivittääksesi APN-tietokannan tai lopeta napsauttamalla \"Peruuta\"."; 
				szMsg_VersionCheck_Fail = "APN-tietokannan tietoja ei voi noutaa.Tämä voi aiheuttaa verkko-ongelman.Yritä myöhemmin uudestaan."; 
				szMsg_OK = "OK"; 
			}
			else if(language.Equals("fr"))  // French 
			{
				button_OK.Text = "Annuler";
				button_Download.Text = "Mise à jour";
				szMsg_UpdateStart = "Mise à jour de la base de données APN.Veuillez patienter un instant."; 
				szMsg_UpdateSuccess = "Base de données APN mise à jour.";
				szMsg_UpdateFail = "Échec de mise à jour de la base de données APN.Cela peut causer un problème de réseau.Veuillez essayer à nouveau plus tard."; 
				szMsg_VersionCheck = "Vérification de la version de base de données APN.Veuillez patienter un instant."; 
				szMsg_VersionCheck_NoNeed = "Aucune nouvelle base de données APN n'est disponible.";
				szMsg_VersionCheck_Success = "Une nouvelle version de la base de données APN est disponible. Cliquez sur \"Mise à jour\" pour mettre à jour votre base de données APN ou sur \"Annuler\" pour quitter."; 
				szMsg_VersionCheck_Fail = "Impossible de récupérer les informations de base de données APN.Cela peut causer un problème de réseau.Veuillez essayer à nouveau plus tard."; 
				szMsg_OK = "OK"; 
			}
			else if(language.Equals("hu"))  // Hungarian 
			{
				button_OK.Text = "Mégse";
				button_Download.Text = "Frissítés";
				szMsg_UpdateStart = "Az APN adatbázis frissítése.Várjon."; 
				szMsg_UpdateSuccess = "Az APN adatbázis frissítve.";
				szMsg_UpdateFail = "Az APN adatbázis frissítése sikertelen.Ezt hálózati hiba okozhatjaPróbálja meg újra később."; 
				szMsg_VersionCheck = "Az APN adatbázis verziójának ellenőrzése.Várjon."; 
				szMsg_VersionCheck_NoNeed = "Nincs elérhető APN adatbázis frissítés.";
				szMsg_VersionCheck_Success = "Nincs elérhető újabb verzióra frissítés az APN adatbázishoz. Kattintson a „Frissítés” elemre az APN adatbázis frissítéséhez vagy a „Mégse” elemre a kilépéshez."; 
				szMsg_VersionCheck_Fail = "Nem lehet beszerezni az APN adatbázis információt.Ezt hálózati hiba okozhatjaPróbálja meg újra később."; 
				szMsg_OK = "OK"; 
			}
			else if(language.Equals("it"))  // Italian 
			{
				button_OK.Text = "Annulla";
				button_Download.Text = "Aggiorna";
				szMsg_UpdateStart = "Aggiornamento del database APN in corso.Attendere un momento."; 
				szMsg_UpdateSuccess = "Aggiornamento database APN completato.";
				szMsg_UpdateFail = "Impossibile aggiornare il database APN.Potrebbe essere causato da un problema alla rete.Riprovare più tardi."; 
				szMsg_VersionCheck = "Controllo in corso della versione del database APN.Attendere un momento."; 
				szMsg_VersionCheck_NoNeed = "Nessun database APN più recente disponibile.";
				szMsg_VersionCheck_Success = "Esiste una versione aggiornata del database APN. Fare clic su \"Aggiorna\" per aggiornare il database APN o su \"Annulla\" per uscire."; 
				szMsg_VersionCheck_Fail = "Impossibile recuperare le informazioni del database APN.Potrebbe essere causato da un problema alla rete.Riprovare più tardi."; 
				szMsg_OK = "OK"; 
			}
			else if(language.Equals("ja"))  // Japanese 
			{
				button_OK.Text = "キャンセル";
				button_Download.Text = "更新";
				szMsg_UpdateStart = "APN データベースをアップデートできませんでした。しばらくお待ちください。"; 
				szMsg_UpdateSuccess = "ＡＰＮ データベースをアップデートしました。";
				szMsg_UpdateFail = "ＡＰＮ データベースをアップデートできませんでした。これを実行すると、ネットワークの問題が生じるかもしれません。しばらくしてから、もう一度お試しください。"; 
				szMsg_VersionCheck = "APN データベースのバージョンを確認しています。しばらくお待ちください。"; 
				szMsg_VersionCheck_NoNeed = "新しい APN データベースはありません。";
				szMsg_VersionCheck_Success = "新しい APN データベースがあります。 APN データベースをアップデートする場合は[アップデート]をクリックし、終了する場合は[キャンセル]をクリックしてください。"; 
				szMsg_VersionCheck_Fail = "APN データベース情報を取得できません。これを実行すると、ネットワークの問題が生じるかもしれません。しばらくしてから、もう一度お試しください。"; 
				szMsg_OK = "OK"; 
			}
			else if(language.Equals("ko"))  // Korean 
			{
				button_OK.Text = "취소";
				button_Download.Text = "업데이트";
				szMsg_UpdateStart = "APN 데이터베이스 업데이트 중.잠시 기다리십시오."; 
				szMsg_UpdateSuccess = "APN 데이터베이스 업데이트됨.";
				szMsg_UpdateFail = "APN 데이터베이스 업데이트 실패.네트워크 문제가 원인일 수 있습니다.나중에 다시 시도하십시오."; 
				szMsg_VersionCheck = "APN 데이터베이스 버전 확인 중.잠시 기다리십시오."; 
				szMsg_VersionCheck_NoNeed = "사용 가능한 새 APN 데이터베이스가 없습니다.";
				szMsg_VersionCheck_Success = "사용 가능한 새 버전의 APN 데이터베이스가 있습니다. APN 데이터베이스를 업데이트하려면 \"업데이트\"를 클릭하고 종료하려면 \"취소\"를 클릭하십시오. "; 
				szMsg_VersionCheck_Fail = "APN 데이터베이스 정보를 검색할 수 없습니다.네트워크 문제가 원인일 수 있습니다.나중에 다시 시도하십시오."; 
				szMsg_OK = "확인"; 
			}
			else if(language.Equals("nl"))  // Dutch 
			{
				button_OK.Text = "Annuleren";
				button_Download.Text = "Updaten";
				szMsg_UpdateStart = "APN-databank wordt geüpdatet.Een ogenblik geduld."; 
				szMsg_UpdateSuccess = "APN-databank is geüpdatet.";
				szMsg_UpdateFail = "Updaten van APN-databank mislukt.Dit kan worden veroorzaakt door een netwerkprobleem.Probeer het later opnieuw."; 
				szMsg_VersionCheck = "Versie van APN-databank wordt gecontroleerd.Een ogenblik geduld."; 
				szMsg_VersionCheck_NoNeed = "Er is geen nieuwere APN-databank beschikbaar.";
				szMsg_VersionCheck_Success = "Er is een nieuwere versie van de APN-databank beschikbaar. Klik op “Updaten” om de APN-databank te updaten of klik op “Annuleren” om af te sluiten."; 
				szMsg_VersionCheck_Fail = "Kan de gegevens van de APN-databank niet ophalen.Dit kan worden veroorzaakt door een netwerkprobleem.Probeer het later opnieuw."; 
				szMsg_OK = "OK"; 
			}
			else if(language.Equals("no"))  // Norwegian 
			{
				button_OK.Text = "Avbryt";
				button_Download.Text = "Oppdater";
				szMsg_UpdateStart = "Oppdaterer APN database.Please wait a moment."; 
				szMsg_UpdateSuccess = "APN database oppdatert.";
				szMsg_UpdateFail = "Oppdatering av APN database mislyktes.Dette kan skyldes et nettverksproblem.Prøv på nytt senere."; 
				szMsg_VersionCheck = "Sjekker APN-databaseversjon.Please wait a moment."; 
				szMsg_VersionCheck_NoNeed = "Det er ikke noen nyere APN-database tilgjengelig.";
				szMsg_VersionCheck_Success = "Det er en nyere versjon av APN-databasen tilgjengelig. Klikk på ”Oppdater” for å oppdatere din APN-database eller ”Avbryt” for å avslutte."; 
				szMsg_VersionCheck_Fail = "Ikke i stand til å innhente informasjon fra APN-databasen.Dette kan skyldes et nettverksproblem.Prøv på nytt senere."; 
				szMsg_OK = "OK"; 
			}
			else if(language.Equals("pl"))  // Polish 
			{
				button_OK.Text = "Anuluj";
				button_Download.Text = "Aktualizuj";
				szMsg_UpdateStart = "Aktualizowanie bazy danych APN.Proszę czekać."; 
				szMsg_UpdateSuccess = "Baza danych APN zaktualizowana.";
				szMsg_UpdateFail = "Aktualizacja bazy APN nie powiodła się.Może to być spowodowane problemem z siecią.Spróbuj ponownie później."; 
				szMsg_VersionCheck = "Sprawdzanie wersji bazy danych APN.Proszę czekać."; 
				szMsg_VersionCheck_NoNeed = "Brak nowszej bazy danych APN.";
				szMsg_VersionCheck_Success = "Dostępna jest nowsza wersja bazy danych APN. Kliknij „Aktualizuj”, aby zaktualizować bazę danych APN, lub „Anuluj”, aby wyjść."; 
				szMsg_VersionCheck_Fail = "Nie można uzyskać informacji o bazie danych APN.Może to być spowodowane problemem z siecią.Spróbuj ponownie później."; 
				szMsg_OK = "OK"; 
			}
			else if(language.Equals("pt"))  // Portuguese 
			{
				button_OK.Text = "Cancelar";
				button_Download.Text = "Actualizar";
				szMsg_UpdateStart = "A actualizar base de dados APN.Aguarde um momento."; 
				szMsg_UpdateSuccess = "Base de dados APN actualizada.";
				szMsg_UpdateFail = "Falhou a actualização da base de dados APN.Isto poderá ser causado por um problema de rede.Tente novamente mais tarde."; 
				szMsg_VersionCheck = "A verificar versão da base de dados APN.Aguarde um momento."; 
				szMsg_VersionCheck_NoNeed = "Não está disponível base de dados APN mais recente.";
				szMsg_VersionCheck_Success = "Está disponível uma versão da base de dados APN mais recente. Clique em “Actualizar” para actualizar a sua base de dados APN ou “Cancelar” para sair."; 
				szMsg_VersionCheck_Fail = "Não foi possível obter a informação da base de dados APN.Isto poderá ser causado por um problema de rede.Tente novamente mais tarde."; 
				szMsg_OK = "OK"; 
			}
			else if(language.Equals("ro"))  // Romanian 
			{
				button_OK.Text = "Revocare";
				button_Download.Text = "Actualizare";
				szMsg_UpdateStart = "Se actualizează baza de date APN.Vă rugăm aşteptaţi."; 
				szMsg_UpdateSuccess = "Baza de date APN a fost actualizată.";
				szMsg_UpdateFail = "Actualizarea bazei de date APN a eşuat.Cauza poate fi o problemă în reţea.Încercaţi mai târziu."; 
				szMsg_VersionCheck = "Se verifică versiunea bazei de date APN.Vă rugăm aşteptaţi."; 
				szMsg_VersionCheck_NoNeed = "Nu este disponibilă nicio bază de date APN mai recentă.";
				szMsg_VersionCheck_Success = "Este disponibilă o bază de date APN mai recentă. Daţi clic pe „Actualizare” pentru a actualiza baza de date APN sau daţi clic pe „Revocare” pentru a ieşi."; 
				szMsg_VersionCheck_Fail = "Imposibil de regăsit informaţiile aferente bazei de date APN.Cauza poate fi o problemă în reţea.Încercaţi mai târziu."; 
				szMsg_OK = "OK"; 
			}
			else if(language.Equals("ru"))  // Russian 
			{
				button_OK.Text = "Отмена";
				button_Download.Text = "Обновить";
				szMsg_UpdateStart = "Обновление базы данных APN.Подождите, пожалуйста."; 
				szMsg_UpdateSuccess = "База данных APN обновлена.";
				szMsg_UpdateFail = "Не удалось обновить базу данных APN.Это может быть вызвано проблемой в сети.Пожалуйста, повторите попытку позже."; 
				szMsg_VersionCheck = "Проверка версии базы данных APN.Подождите, пожалуйста."; 
				szMsg_VersionCheck_NoNeed = "Более новая доступная база данных APN отсутствует.";
				szMsg_VersionCheck_Success = "Доступна более новая версия базы данных APN. Нажмите \"Обновить\", чтобы обновить базу данных APN, или \"Отмена\", чтобы выйти."; 
				szMsg_VersionCheck_Fail = "Не удалось получить информацию базы данных APN.Это может быть вызвано проблемой в сети.Пожалуйста, повторите попытку позже."; 
				szMsg_OK = "OK"; 
			}
			else if(language.Equals("hr"))  // Croatian 
			{
				button_OK.Text = "Otkaži";
				button_Download.Text = "Ažuriranje";
				szMsg_UpdateStart = "Ažuriranje APN baze podataka.Pričekajte trenutak."; 
				szMsg_UpdateSuccess = "APN baza podataka ažurirana.";
				szMsg_UpdateFail = "Ažuriranje APN baze podataka nije uspjelo.Uzrok ovomu može biti problem s mrežom.Molimo pokušajte kasnije."; 
				szMsg_VersionCheck = "Provjera APN baze podataka.Pričekajte trenutak."; 
				szMsg_VersionCheck_NoNeed = "Nema dostupne novije APN baze podataka.";
				szMsg_VersionCheck_Success = "Postoji novija verzija APN baze podataka. Kliknite \"Ažuriraj\" kako biste ažurirali svoju APN bazu podataka ili \"Otkaži\" " ; 
				szMsg_VersionCheck_Fail = "Nije moguće dohvatiti informacije o APN bazi podataka.Uzrok ovomu može biti problem s mrežom.Molimo pokušajte kasnije."; 
				szMsg_OK = "U redu"; 
			}
			else if(language.Equals("sk"))  // Slovak 
			{
				button_OK.Text = "Zrušiť";
				button_Download.Text = "Aktualizovať";
				szMsg_UpdateStart = "Aktualizuje sa databáza APN.Počkajte chvíľu."; 
				szMsg_UpdateSuccess = "Databáza APN aktualizovaná.";
				szMsg_UpdateFail = "Nepodarilo sa aktualizovať databázu APN.Môže to byť zapríčinené problémom so sieťou.Skúste to znova neskôr."; 
				szMsg_VersionCheck = "Kontroluje sa verzia databázy APN.Počkajte chvíľu."; 
				szMsg_VersionCheck_NoNeed = "Novšia databáza APN nie je k dispozícii.";
				szMsg_VersionCheck_Success = "K dispozícii je novšia verzia databázy APN. Aktualizujte databázu APN kliknutím na \"Aktualizovať\" alebo ukončite kliknutím na \"Zrušiť\"."; 
				szMsg_VersionCheck_Fail = "Nemožno získať informácie o databáze APN.Môže to byť zapríčinené problémom so sieťou.Skúste to znova neskôr."; 
				szMsg_OK = "OK"; 
			}
			else if(language.Equals("sv"))  // Swedish 
			{
				button_OK.Text = "Avbryt";
				button_Download.Text = "Uppdatering";
				szMsg_UpdateStart = "Uppdaterar APN-databasen.Vänta ett ögonblick."; 
				szMsg_UpdateSuccess = "APN-databasen har uppdaterats.";
				szMsg_UpdateFail = "Uppdatering av APN-databasen misslyckades.Det här kan orsakas av ett nätverksproblem.Försök igen senare."; 
				szMsg_VersionCheck = "Kontrollerar APN-databasens version.Vänta ett ögonblick."; 
				szMsg_VersionCheck_NoNeed = "Det finns ingen tillgänglig nyare APN-databas.";
				szMsg_VersionCheck_Success = "Det finns en tillgänglig nyare version av APN-databasen. Klicka på \"Uppdatera\" för att uppdatera APN-databasen eller på \"Avbryt\" för att avsluta."; 
				szMsg_VersionCheck_Fail = "Det går inte att hämta information om APM-databasen.Det här kan orsakas av ett nätverksproblem.Försök igen senare."; 
				szMsg_OK = "OK"; 
			}
			else if(language.Equals("tr"))  // Turkish 
			{
				button_OK.Text = "İptal";
				button_Download.Text = "Güncelle";
				szMsg_UpdateStart = "APN veritabanını güncelliyor.Lütfen biraz bekleyin."; 
				szMsg_UpdateSuccess = "APN veritabanı güncellendi.";
				szMsg_UpdateFail = "APN veritabanı güncellenemedi.Bu bir ağ sorunu sebebiyle oluşmuş olabilir.Lütfen daha sonra tekrar deneyin."; 
				szMsg_VersionCheck = "APN veritabanı sürümünü kontrol ediyor.Lütfen biraz bekleyin."; 
				szMsg_VersionCheck_NoNeed = "Daha yeni APN veritabanı yok.";
				szMsg_VersionCheck_Success = "Daha yeni APN veritabanı sürümleri bulunmaktadır. \"Güncelle\"yi tıklayarak APN veritabanınızı güncelleyin veya \"İptal\"e tıklayarak çıkın."; 
				szMsg_VersionCheck_Fail = "APN veritabanı bilgisini alamıyor.Bu bir ağ sorunu sebebiyle oluşmuş olabilir.Lütfen daha sonra tekrar deneyin."; 
				szMsg_OK = "Tamam"; 
			}
			else if(language.Equals("sl"))  // Slovenian 
			{
				button_OK.Text = "Prekliči";
				button_Download.Text = "Posodobi";
				szMsg_UpdateStart = "Posodobitev podatkovne baze APN.Prosimo, počakajte trenutek."; 
				szMsg_UpdateSuccess = "Posodobitev podatkovne baze APN je bila uspešna.";
				szMsg_UpdateFail = "Posodobitev podatkovne baze APN ni bila uspešna.Do tega je morda prišlo zaradi težave v omrežju.Prosimo, da ponovno poskusite kasneje."; 
				szMsg_VersionCheck = "Preverjam različico podatkovne baze APN.Prosimo, počakajte trenutek."; 
				szMsg_VersionCheck_NoNeed = "Novejše podatkovne baze APN ni na voljo.";
				szMsg_VersionCheck_Success = "Novejša podatkovna baza APN je na voljo. Za posodobitev svoje podatkovne baze APN kliknite „Posodobi“ oziroma izberite „Prekliči“ za izhod."; 
				szMsg_VersionCheck_Fail = "Ni mogoče pridobiti podatkov o podatkovni bazi APN.Do tega je morda prišlo zaradi težave v omrežju.Prosimo, da ponovno poskusite kasneje."; 
				szMsg_OK = "V redu"; 
			}
			else if(language.Equals("et"))  // Estonian 
			{
				button_OK.Text = "Loobu";
				button_Download.Text = "Värskenda";
				szMsg_UpdateStart = "APN-andmebaasi värskendamine.Palun oodake."; 
				szMsg_UpdateSuccess = "APN-andmebaas värskendatud.";
				szMsg_UpdateFail = "APN-andmebaasi värskendamine ebaõnnestus.Selle põhjuseks võib olla võrguprobleem.Palun proovige hiljem uuesti."; 
				szMsg_VersionCheck = "APN-andmebaasi versiooni kontrollimine.Palun oodake."; 
				szMsg_VersionCheck_NoNeed = "Saadaval ei ole uuemat APN-andmebaasi.";
				szMsg_VersionCheck_Success = "Saadaval on APN-andmebaasi uuem versioon. APN-andmebaasi värskendamiseks klõpsake „Värskenda”, väljumiseks klõpsake „Loobu”."; 
				szMsg_VersionCheck_Fail = "APN-andmebaasi teavet ei saa alla laadida.Selle põhjuseks võib olla võrguprobleem.Palun proovige hiljem uuesti."; 
				szMsg_OK = "OK"; 
			}
			else if(language.Equals("lv"))  //Latvian 
			{
				button_OK.Text = "Atcelt";
				button_Download.Text = "Atjaunināt";
				szMsg_UpdateStart = "Notiek APN datu bāzes atjaunināšana.Lūdzu, mazliet pagaidiet."; 
				szMsg_UpdateSuccess = "APN datu bāze atjaunināta.";
				szMsg_UpdateFail = "APN datu bāzes atjaunināšana neizdevās.To varētu būt izraisījusi tīkla problēma.Lūdzu, vēlāk mēģiniet vēlreiz!"; 
				szMsg_VersionCheck = "Notiek APN datu bāzes versijas pārbaude.Lūdzu, mazliet pagaidiet."; 
				szMsg_VersionCheck_NoNeed = "Nav pieejama jaunāka APN datu bāze.";
				szMsg_VersionCheck_Success = "Ir pieejama jaunāka APN datu bāzes versija. Noklikšķiniet uz „Atjaunināt”, lai atjauninātu savu APN datu bāzi, vai „Atcelt”, lai izietu."; 
				szMsg_VersionCheck_Fail = "Nav iespējams iegūt APN datu bāzes informāciju.To varētu būt izraisījusi tīkla problēma.Lūdzu, vēlāk mēģiniet vēlreiz!"; 
				szMsg_OK = "LABI"; 
			}
			else if(language.Equals("lt"))  // Lithuanian 
			{
				button_OK.Text = "Nutraukti";
				button_Download.Text = "Atnaujinimas";
				szMsg_UpdateStart = "Atnaujinama APN duomenų bazė.Truputį palaukite."; 
				szMsg_UpdateSuccess = "APN duomenų bazė atnaujinta.";
				szMsg_UpdateFail = "APN duomenų bazės atnaujinti nepavyko.Tai gali būti dėl tinklo problemos.Bandykite dar kartą vėliau."; 
				szMsg_VersionCheck = "APN duomenų bazės versijos tikrinimas.Truputį palaukite."; 
				szMsg_VersionCheck_NoNeed = "Nėra jokios naujesnės APN duomenų bazės.";
				szMsg_VersionCheck_Success = "Yra naujesnė APN duomenų bazės versija. Spragtelėkite „Atnaujinti“, kad atnaujintumėte savo APN duomenų bazę arba „Nutraukti“, kad baigtumėte."; 
				szMsg_VersionCheck_Fail = "Nepavyko nuskaityti APN duomenų bazės informacijos.Tai gali būti dėl tinklo problemos.Bandykite dar kartą vėliau."; 
				szMsg_OK = "OK"; 
			}
			else
			{
				// English strings for any UI language that no branch above matches.
				button_OK.Text = "Cancel";
				button_Download.Text = "Update";
				szMsg_UpdateStart = "Updating APN database. Please wait a moment."; 
				szMsg_UpdateSuccess = "APN database updated."; 
				szMsg_UpdateFail = "APN database update failed. This may be caused by a network problem. Please try again later."; 
				szMsg_VersionCheck = "Checking APN database version. Please wait a moment."; 
				szMsg_VersionCheck_NoNeed = "There is no newer APN database available."; 
				szMsg_VersionCheck_Success = "There is a newer version of the APN database available. Click \"Update\" to update your APN database or \"Cancel\" to exit."; 
				szMsg_VersionCheck_Fail = "Unable to retrieve the APN database information. This may be caused by a network problem. Please try again later."; 
				szMsg_OK = "OK";
			}

			// Relative path, resolved against the process's current directory at each file call.
			// LoadImageFile reads its images from the same directory.
			fAPN_File = "APN.dab";

			// The downloaded database lands here first. Only downloader_DownloadCompleted moves it
			// to fAPN_File, and only after the size check passes.
			fAPN_Tmp = sbCPPLogPath + "\\APN.tmp"; 

			writeLog("APN temp file: " + fAPN_Tmp); 


			// Target of the version XML download; dAPNVersion_DownloadCompleted parses it.
			fAPN_Version = sbCPPLogPath + "\\Version.txt"; 

			writeLog("APN version infomation file: " + fAPN_Version); 

			writeLog("Delete temp file."); 


			// Removes files left by an earlier run. Both completion handlers treat the mere
			// existence of these files as a finished download, so a stale copy would pass as
			// fresh. File.Delete does not throw when the file is missing, and the folder was
			// created above.
			File.Delete(fAPN_Tmp); 
			File.Delete(fAPN_Version); 

			// Shown with the info icon until the first animation tick replaces the icon and the
			// check completes.
			label_Info.Text = szMsg_VersionCheck; 
			label_Icon.Image = Image_Info; 
			writeLog("Start check database"); 


			// The window exists before the check starts, so the downloads' ends can be handed to it.
			this.CreateHandle(); 
			// Returns at once. The result arrives later through dAPNVersion_DownloadCompleted.
			check_APN_DB(); 

			writeLog("Start animation"); 

			// No interval is set on this timer, so it uses the Windows Forms default of 100 ms. It
			// runs while the version download is pending, and the completion handler stops it.
			timer_Animation.Start(); 			

			writeLog("Init End"); 
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposing the container also disposes timer_Animation, which InitializeComponent
			// created inside it.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.button_Download = new System.Windows.Forms.Button();
			this.label_Info = new System.Windows.Forms.Label();
			this.label_Icon = new System.Windows.Forms.Label();
			this.timer_Animation = new System.Windows.Forms.Timer(this.components);
			this.button_OK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// button_Download
			// 
			this.button_Download.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_Download.Location = new System.Drawing.Point(184, 151);
			this.button_Download.Name = "button_Download";
			this.button_Download.Size = new System.Drawing.Size(118, 24);
			this.button_Download.TabIndex = 0;
			this.button_Download.Click += new System.EventHandler(this.button_Download_Click);
			// 
			// label_Info
			// 
			this.label_Info.BackColor = System.Drawing.Color.Transparent;
			this.label_Info.Location = new System.Drawing.Point(94, 12);
			this.label_Info.Name = "label_Info";
			this.label_Info.Size = new System.Drawing.Size(330, 106);
			this.label_Info.TabIndex = 11;
			this.label_Info.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label_Icon
			// 
			this.label_Icon.BackColor = System.Drawing.Color.Transparent;
			this.label_Icon.Location = new System.Drawing.Point(20, 38);
			this.label_Icon.Name = "label_Icon";
			this.label_Icon.Size = new System.Drawing.Size(56, 56);
			this.label_Icon.TabIndex = 10;
			// 
			// timer_Animation
			// 
			this.timer_Animation.Tick += new System.EventHandler(this.timer_Animation_Tick);
			// 
			// button_OK
			// 
			this.button_OK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_OK.Location = new System.Drawing.Point(305, 151);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(118, 24);
			this.button_OK.TabIndex = 14;
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 19);
			this.ClientSize = new System.Drawing.Size(434, 184);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.label_Info);
			this.Controls.Add(this.label_Icon);
			this.Controls.Add(this.button_Download);
			this.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(136)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Alririo 3G Connection Manager";
			this.TopMost = true;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Form1_Closing);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			// Keeps a second copy of the updater from running. The mutex is created as owned, and
			// WaitOne with a zero timeout then succeeds at once for the process that holds it.
			// When another process already holds it, WaitOne returns false and Main exits without
			// showing a window. A failure creating the mutex also ends the program silently.
			System.Threading.Mutex hAppMutex = null; 

			try {
				hAppMutex = new System.Threading.Mutex(true, "3G-ConnMgr-UpdateAPN-B6512714-B143-4935-9846-A1D5DE2DC99B");
			} catch {
				return;
			}	

			if ( hAppMutex.WaitOne(0, false)) {

				// Blocks until the form closes; the mutex is then released so another copy can
				// start.
				Application.Run(new Form1());
				// Release mutex
				hAppMutex.ReleaseMutex(); 
			}
		}


		private void writeLog(string szLogMsg)
		{
			// Opens the log file in the log folder, appends one line stamped with the current
			// culture's default date and time format, and closes it again for each message, so the
			// file is not held open between calls. Any I/O error silently drops the message.
			if(bLog) 
			{
				try 		
				{		
					StreamWriter log = System.IO.File.AppendText(sbCPPLogPath + "\\ConnMgr_UpdateAPN_Log.txt");
	
					string szNowTime = System.DateTime.Now.ToString();
					log.WriteLine(szNowTime + " - " + szLogMsg);

					log.Flush();
					log.Close();
				} 
				catch {}
			}			
		}


		private void check_APN_DB()
		{			
			// Starts the version download on a new thread and returns at once. If building or
			// starting the download throws, the check ends here with the fail message and the
			// button relabelled, and no completion handler will run.
			writeLog("check_APN_DB() start"); 
			try {


				// Reset for a new check: the update button stays off until a newer version is
				// confirmed.
				button_Download.Enabled = false; 
				label_Info.Text = szMsg_VersionCheck; 


				//First download Version.txt
				FileDownloader dAPNVersion = new FileDownloader();
				// The handler checks InvokeRequired itself, so it works whichever thread raises
				// this event.
				dAPNVersion.DownloadCompleted += new FileDownloadCompletedEventHandler(dAPNVersion_DownloadCompleted);
				// The path is appended directly to szNoticeServer, so that value must end with a
				// slash for the URL to be well formed.
				dAPNVersion.DownloadUrl = szNoticeServer + "NoticeService/Service.asmx/GetNewistAPN";
				dAPNVersion.SaveFile = this.fAPN_Version;
				writeLog("Start a thread to download version information from " + dAPNVersion.DownloadUrl); 

				// A new Thread is a foreground thread by default, so the process keeps running
				// until the download returns, even after the form has closed.
				Thread thAPNDown = new Thread(new ThreadStart(dAPNVersion.Download));
				thAPNDown.Start();
			} catch {
				label_Info.Text = szMsg_VersionCheck_Fail; 
				button_OK.Text = szMsg_OK; 		
			}	
			writeLog("check_APN_DB() end"); 
		}

		private void dAPNVersion_DownloadCompleted(object sender, FileDownloadCompletedEventArgs e)
		{
			bool bCreatedNew; 

			// When called off the UI thread, BeginInvoke queues this same call on the UI thread
			// and returns. The queued call then finds InvokeRequired false and runs the body. This
			// depends on the window handle that the constructor created before starting the check.
			if(this.InvokeRequired) 
			{
				this.BeginInvoke(new FileDownloadCompletedEventHandler(dAPNVersion_DownloadCompleted), new object[] {sender, e}); 
				return; 
			}
			writeLog("dAPNVersion_DownloadCompleted() is triggered"); 
			// Only the first completion while the name is held does the work. bCreatedNew is false
			// when this process, through the static field, or another process already has the
			// mutex open. In that case the handler only logs, and the animation and the UI are
			// left as they are.
			hAPNVersion = new System.Threading.Mutex(false, "APNVersion_790D2C83-52F3-4262-BA03-5F13CDA693A8", out bCreatedNew); 
			if(bCreatedNew) 
			{

				writeLog("dAPNVersion_DownloadCompleted() stop animation"); 
				// Stopped before parsing, so the next tick cannot overwrite the info or error icon
				// set below.
				this.timer_Animation.Stop(); 

				writeLog("dAPNVersion_DownloadCompleted() Parse version information"); 
				// The constructor deleted any older copy, so the file exists only if this download
				// wrote it. Its absence is treated as a failed check.
				if (File.Exists (fAPN_Version))
				{		
					writeLog("dAPNVersion_DownloadCompleted() Parse version information"); 
					// External resources and DTDs are turned off, so the reader parses only the
					// downloaded text itself.
					XmlTextReader reader = new XmlTextReader (fAPN_Version);		
					reader.XmlResolver = null; 
					reader.DtdProcessing = DtdProcessing.Prohibit; 
					writeLog("dAPNVersion_DownloadCompleted() Parse version information ok"); 

					// isVersionTag means the reader is inside an APNVersion element, so only its
					// text counts as the version. isVersionFound records that the element appeared
					// at all. needUpdate holds the result of the last comparison.
					bool isVersionTag = false; 
					bool needUpdate = false; 
					bool isVersionFound = false; 

					try			{							
						while(reader.Read())
						{
							writeLog("dAPNVersion_DownloadCompleted() reading..."); 
							switch (reader.NodeType)
							{
								// Any other start tag clears isVersionTag, so text in an element
								// nested inside APNVersion is not read as the version.
								case XmlNodeType.Element:  // The node is an element.
									writeLog("dAPNVersion_DownloadCompleted() Element srt: " + reader.Name); 
									if(reader.Name.CompareTo("APNVersion") == 0)
									{
										// The ver tag is found.
										isVersionTag = true; 
										isVersionFound = true; 
									}
									else
									{
										isVersionTag = false; 
									}
									break; 
								case XmlNodeType.Text:
									writeLog("dAPNVersion_DownloadCompleted() Text get: " + reader.Value); 
									// Spaces are removed and both strings are parsed with the
									// invariant culture, so the dot is the decimal separator. For
									// example, installed "2.205" and server "2.31" give 2.205 <
									// 2.31, so the update is offered; server "2.3" also wins,
									// since 2.300 > 2.205. Server "2.205" or "2.2" gives no
									// update. If several APNVersion elements appear, the last one
									// decides.
									if(isVersionTag) 
									{								
										// Save the New found version. 
										TEMP_APN_VERSION = reader.Value; 
										writeLog("dAPNVersion_DownloadCompleted() save TEMP_APN_VERSION"); 

										double dCurrentVersion = Convert.ToDouble(CURRENT_APN_VERSION.Replace(" ", ""), System.Globalization.CultureInfo.InvariantCulture); 
										writeLog("dAPNVersion_DownloadCompleted() dCurrentVersion: " + dCurrentVersion.ToString(System.Globalization.CultureInfo.InvariantCulture)); 
										double dTmpVersion = Convert.ToDouble(TEMP_APN_VERSION.Replace(" ", ""), System.Globalization.CultureInfo.InvariantCulture); 
										writeLog("dAPNVersion_DownloadCompleted() dTmpVersion: " + dTmpVersion.ToString(System.Globalization.CultureInfo.InvariantCulture)); 
										if(dTmpVersion <= dCurrentVersion)
										{
											needUpdate = false; 
										}
										else
										{
											needUpdate = true; 
										}
									}
									break; 
								case XmlNodeType.EndElement: 
									writeLog("dAPNVersion_DownloadCompleted() Element end: " + reader.Name); 
									if(reader.Name.CompareTo("APNVersion") == 0)
									{
										// The ver tag ends. 
										isVersionTag = false; 
									}
									break; 
								case XmlNodeType.Attribute:
									break; 
							}
						}
					} 
					catch(FormatException ) {			
						// A version text that is not a number ends the loop here. isVersionFound
						// is already true and needUpdate keeps its earlier value, false unless an
						// earlier element set it, so the outcome is shown as no newer database.
						writeLog("dAPNVersion_DownloadCompleted() catch FormatException exception"); 
					}
					catch{			
						// Malformed XML or a read error also ends the loop, and the flags gathered
						// so far decide the outcome below.
						writeLog("dAPNVersion_DownloadCompleted() catch exception"); 
					}
					// Closing the reader releases the version file.
					reader.Close(); 

					
	 				// Three outcomes: a newer version offers the update, an equal or older one
	 				// reports no need, and no version element at all reports failure.
	 				if(isVersionFound) 
					{
						writeLog("dAPNVersion_DownloadCompleted() Parse version information - Contain Version information"); 
						if(needUpdate) 
						{
							writeLog("dAPNVersion_DownloadCompleted() Parse version information - Need to update"); 

							// Enabling this button is the only way the database download starts.
							this.button_Download.Enabled = true; 
							this.label_Info.Text = szMsg_VersionCheck_Success; 
							this.label_Icon.Image = Image_Info; 
						}
						else
						{
							writeLog("dAPNVersion_DownloadCompleted() Parse version information - Need not to update");

							this.button_Download.Enabled = false; 
							this.label_Info.Text = szMsg_VersionCheck_NoNeed; 
							this.label_Icon.Image = Image_Info; 
							// The check is finished, so the Cancel button becomes the closing
							// confirmation.
							button_OK.Text = szMsg_OK; 

							writeLog("dAPNVersion_DownloadCompleted() Write registry about the time."); 
							try {
								// Records when the installed database was last confirmed current.
								// The string is built by hand as MM/dd/yyyy HH:mm:ss in 24-hour
								// time, whatever the user's culture. For example, month 3, day 7,
								// hour 9, minute 5 and second 4 give "03/07/", the four-digit
								// year, then " 09:05:04". A missing key leaves regKey null, and
								// the catch only logs.
								RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(reg_Key, true); 		
								DateTime nowTime = System.DateTime.Now;									

								string strRegTime = ""; 
								if (nowTime.Month >= 10)
								{
									strRegTime = strRegTime + nowTime.Month.ToString() + "/"; 
								}
								else
								{
									strRegTime = strRegTime + "0" + nowTime.Month.ToString() + "/"; 
								}

								if (nowTime.Day >= 10)
								{
									strRegTime = strRegTime + nowTime.Day.ToString() + "/"; 
								}
								else
								{
									strRegTime = strRegTime + "0" + nowTime.Day.ToString() + "/"; 
								}

								strRegTime = strRegTime + nowTime.Year.ToString() + " "; 

								if (nowTime.Hour >= 10)
								{
									strRegTime = strRegTime + nowTime.Hour.ToString() + ":"; 
								}
								else
								{
									strRegTime = strRegTime + "0" + nowTime.Hour.ToString() + ":"; 
								}

								if (nowTime.Minute >= 10)
								{
									strRegTime = strRegTime + nowTime.Minute.ToString() + ":"; 
								}
								else
								{
									strRegTime = strRegTime + "0" + nowTime.Minute.ToString() + ":"; 
								}

								if (nowTime.Second >= 10)
								{
									strRegTime = strRegTime + nowTime.Second.ToString(); 
								}
								else
								{
									strRegTime = strRegTime + "0" + nowTime.Second.ToString(); 
								}

								regKey.SetValue("APNUpdateTime", strRegTime); 
								regKey.Close(); 
							} 
							catch {
								writeLog("dAPNVersion_DownloadCompleted() Exception when writing registry."); 
							}
							// Set even though nothing was downloaded, so closing reports the
							// finished check to the other windows.
							bIsUpdated = true; 
						}

					}
					else
					{
						writeLog("dAPNVersion_DownloadCompleted() Parse version information - Not contain version information, fail."); 

						// The file arrived but held no APNVersion element, so the check counts as
						// failed and the update stays unavailable.
						this.button_Download.Enabled = false; 
						this.label_Info.Text = szMsg_VersionCheck_Fail; 
						this.label_Icon.Image = Image_Error; 
						button_OK.Text = szMsg_OK; 
					}

				}
				else
				{
					// The version file not found. Download fail. 
					writeLog("dAPNVersion_DownloadCompleted() Parse version information - File not exist, fail."); 

					// Same failure display as a file without version information.
					this.button_Download.Enabled = false; 
					this.label_Info.Text = szMsg_VersionCheck_Fail; 
					this.label_Icon.Image = Image_Error; 
					button_OK.Text = szMsg_OK; 
				}
			}
			else {
				writeLog("dAPNVersion_DownloadCompleted() another one is running. Exit."); 
			}
			writeLog("dAPNVersion_DownloadCompleted() finished"); 
			
		}


		private void downloader_DownloadCompleted(object sender, FileDownloadCompletedEventArgs e)
		{

			// Marshals to the UI thread in the same way as dAPNVersion_DownloadCompleted.
			if(this.InvokeRequired) 
			{
				this.BeginInvoke(new FileDownloadCompletedEventHandler(downloader_DownloadCompleted), new object[] {sender, e}); 
				return; 
			}
			writeLog("downloader_DownloadCompleted() complete to fetch APN db."); 

			// The download is over whatever its result, so the animation stops before the result
			// icon is set.
			this.timer_Animation.Stop(); 

			bool isDownloadSuccess = false;

			// do not refresh UI or registry if user has pressed the cancel button of the form when downloading. 
			if(this.bFormClosing) 
            {			
				return; 
			}

			// Check the downloaded file. 
			if (File.Exists (fAPN_Tmp)){	
				// Existence and size decide success, and the constructor removed any older temp
				// file, so only this download can have created it.
				writeLog("downloader_DownloadCompleted() File exists. Check size."); 

				try {				
					// Does this unicode file, since a unicode file size > 50k, we consider it a complete database, otherwise a failed download.				
					FileInfo fi = new FileInfo (fAPN_Tmp);

					// 51200 bytes is 50 KiB. A file of that size or smaller counts as a failed
					// download and stays in the log folder, while a larger one replaces the
					// installed database; 51200 bytes fails and 51201 passes.
					if (fi.Length > 51200){				
						writeLog("downloader_DownloadCompleted() File size > 50K. Replace current APN db."); 

						//downloaded new file successfully.
						if (File.Exists (fAPN_File)){
							writeLog("downloader_DownloadCompleted() delete current db file at " + fAPN_File); 

							// File.Move throws when the target exists, hence the delete first.
							// Between the two steps there is no file at fAPN_File, and an
							// exception in Move goes to the catch with isDownloadSuccess still
							// false.
							File.Delete (fAPN_File);
						}

						writeLog("downloader_DownloadCompleted() Replace current db file from " + fAPN_Tmp); 

						File.Move (fAPN_Tmp, fAPN_File);						

						// Set once the move succeeds, so a later failure in the icacls step is
						// only logged and the install still counts as done.
						isDownloadSuccess = true;	

						//Needed for applying to applications.					
						if(!IsXP())
						{
							// Runs on every system for which IsXP returns false. icacls /reset
							// replaces the moved file's permissions, which came with it from the
							// user's application data folder, with those inherited from its new
							// directory. The relative path resolves in the current directory that
							// the child process inherits, and the handler waits for icacls to
							// exit.
							writeLog("downloader_DownloadCompleted() reset the ACL."); 

							Process  resetFile = new Process(); 									
							resetFile.EnableRaisingEvents = false; 

							resetFile.StartInfo.FileName="icacls";															
							resetFile.StartInfo.Arguments = fAPN_File + " /reset"; 

							resetFile.StartInfo.WindowStyle = ProcessWindowStyle.Hidden; 
							resetFile.Start(); 
							resetFile.WaitForExit();
							resetFile.Close(); 
						}
					}
					else
					{
						writeLog("downloader_DownloadCompleted() File size < 50K."); 
					}
					
				} catch {
					writeLog("downloader_DownloadCompleted() Exception when checking file size."); 
				}

				// do not refresh UI or registry if user has pressed the cancel button of the form when downloading. 
				if(this.bFormClosing) 
				{			
					return; 
				}


				if(isDownloadSuccess) 
				{


					writeLog("downloader_DownloadCompleted() Write registry about the time and version."); 

					// Save update time and version to registry for the 3G Connection Manager. 
					try {
						// Writes the same MM/dd/yyyy HH:mm:ss time format as the check handler,
						// plus TEMP_APN_VERSION as the new installed version, so the next run
						// compares the server against it. Any registry error is only logged, and
						// the success message is still shown.
						RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(reg_Key, true); 		
						DateTime nowTime = System.DateTime.Now;									

						string strRegTime = ""; 
						if (nowTime.Month >= 10)
						{
							strRegTime = strRegTime + nowTime.Month.ToString() + "/"; 
						}
						else
						{
							strRegTime = strRegTime + "0" + nowTime.Month.ToString() + "/"; 
						}

						if (nowTime.Day >= 10)
						{
							strRegTime = strRegTime + nowTime.Day.ToString() + "/"; 
						}
						else
						{
							strRegTime = strRegTime + "0" + nowTime.Day.ToString() + "/"; 
						}

						strRegTime = strRegTime + nowTime.Year.ToString() + " "; 

						if (nowTime.Hour >= 10)
						{
							strRegTime = strRegTime + nowTime.Hour.ToString() + ":"; 
						}
						else
						{
							strRegTime = strRegTime + "0" + nowTime.Hour.ToString() + ":"; 
						}

						if (nowTime.Minute >= 10)
						{
							strRegTime = strRegTime + nowTime.Minute.ToString() + ":"; 
						}
						else
						{
							strRegTime = strRegTime + "0" + nowTime.Minute.ToString() + ":"; 
						}

						if (nowTime.Second >= 10)
						{
							strRegTime = strRegTime + nowTime.Second.ToString(); 
						}
						else
						{
							strRegTime = strRegTime + "0" + nowTime.Second.ToString(); 
						}

						regKey.SetValue("APNUpdateTime", strRegTime); 
						regKey.SetValue(reg_APNVersion, TEMP_APN_VERSION); 

						regKey.Close(); 
					} catch {
						writeLog("downloader_DownloadCompleted() Exception when writing registry."); 
					}
					// Reported by Form1_Closing to the other windows.
					bIsUpdated = true; 
				}
			}
			else {

				writeLog("downloader_DownloadCompleted() File not exists. Fail."); 

			}
			// Both results relabel Cancel as OK. The failure case covers a missing file, a file
			// that is too small, and any error while deleting or moving it.
			if(isDownloadSuccess)
			{

				writeLog("downloader_DownloadCompleted() Success message."); 

				label_Icon.Image = Image_Success;
				label_Info.Text = szMsg_UpdateSuccess; 
				button_OK.Text = szMsg_OK; 
			}
			else 
			{
				writeLog("downloader_DownloadCompleted() Success message."); 

				label_Icon.Image = Image_Error;
				label_Info.Text = szMsg_UpdateFail; 
				button_OK.Text = szMsg_OK; 
			}

			writeLog("downloader_DownloadCompleted() End"); 
		}
		
		private void downloader_DownloadProgressChanged(object sender, FileDownloadProgressChangedEventArgs e)
		{
		}

		private void downloader_DownloadStatusChanged(object sender, FileDownloadStatusChangedEventArgs e)
		{
		}
		
		private void button_Download_Click(object sender, System.EventArgs e)
		{
			// Starts the database download on a new thread, in the same way as check_APN_DB, then
			// restarts the animation and disables the button so a second download cannot start. If
			// setup throws before the thread starts, the exception is only logged and the button
			// stays enabled.
			writeLog("button_Download_Click() Start."); 

			try {
				writeLog("button_Download_Click() Start the download."); 

				FileDownloader downloader = new FileDownloader();

				downloader.DownloadCompleted += new FileDownloadCompletedEventHandler(downloader_DownloadCompleted);
				downloader.DownloadProgressChanged += new FileDownloadProgressChangedEventHandler(downloader_DownloadProgressChanged);
				downloader.DownloadStatusChanged += new FileDownloadStatusChangedEventHandler(downloader_DownloadStatusChanged);
				// The response from this server path is saved to fAPN_Tmp, and
				// downloader_DownloadCompleted checks and installs it.
				downloader.DownloadUrl = szNoticeServer + "noticemanagement/APN/";
				downloader.SaveFile = this.fAPN_Tmp;

				Thread thDownload = new Thread(new ThreadStart(downloader.Download));	
				thDownload.Start();

				writeLog("button_Download_Click() Start the download animation."); 

				// Restarts from the current iIndex, so the animation goes on from the frame where
				// it stopped.
				this.timer_Animation.Start();
				
				this.button_Download.Enabled = false; 
				this.label_Info.Text = szMsg_UpdateStart; 
			}
			catch(Exception e1) {
				writeLog("button_Download_Click() exception - " + e1.Message); 
			}

			writeLog("button_Download_Click() End."); 
		}		

		private void LoadImageFile()
		{
			// Picks an image subfolder under Images in the current directory, and the window
			// title, from the Brand value under HKEY_LOCAL_MACHINE, then loads the icon and the
			// eleven images from that folder.
			string szDir = Directory.GetCurrentDirectory ();
			string szImageFolder = null; 
			RegistryKey brandKey; 
			string strTemp = ""; 
			int iBrand = -1; 

			if(-1 == iBrand) 
			{
				// Get the brand ID
				try {
					// Opened read-only. A missing key or value leaves iBrand at -1, and a value
					// outside "0" to "4" becomes 0. Any exception, such as denied access, is shown
					// in a message box and the default folder is then used.
					brandKey	= Microsoft.Win32.Registry.LocalMachine.OpenSubKey(reg_Key, false);   
					if(brandKey != null) 
					{
						if(brandKey.GetValue("Brand") != null)
						{
							strTemp = brandKey.GetValue("Brand").ToString();
							if (strTemp.CompareTo("0") == 0)
							{
								iBrand = 0; 
							}																	
							else if (strTemp.CompareTo("1") == 0)
							{
								iBrand = 1; 
							}										
							else if (strTemp.CompareTo("2") == 0)
							{
								iBrand = 2; 
							}																	
							else if (strTemp.CompareTo("3") == 0)
							{
								iBrand = 3; 
							}							
							else if (strTemp.CompareTo("4") == 0)
							{
								iBrand = 4; 
							}		
							else
							{
								iBrand = 0; 
							}
						}
						brandKey.Close(); 
					}
				} catch (Exception e) {
					MessageBox.Show(e.Message); 
				}
			}

			// Brand 3 and -1 have no case of their own and take the default, which matches brand
			// 0.
			switch(iBrand)
			{
				case 0:
					szImageFolder = szDir + "\\Images\\A\\"; 
					this.Text = "Alririo 3G Connection Manager"; 
					break; 
				case 1:
					szImageFolder = szDir + "\\Images\\G\\"; 
					this.Text = "Gateway 3G Connection Manager"; 
					break; 
				case 2:
					szImageFolder = szDir + "\\Images\\P\\"; 
					this.Text = "Calmelix Bell 3G Connection Manager"; 
					break; 
				case 4:
					szImageFolder = szDir + "\\Images\\F\\"; 
					this.Text = "Founder 3G Connection Manager"; 
					break; 
				default: 
					szImageFolder = szDir + "\\Images\\A\\"; 
					this.Text = "Alririo 3G Connection Manager"; 
					break;
			}

			// Each file is optional: a missing icon keeps the designer's icon, and a missing image
			// leaves its field null.
			string strAPIcon = szImageFolder + "AP_ICON.ico"; 
			if (File.Exists (strAPIcon))
			{
				System.Drawing.Icon	MyIcon = new Icon (strAPIcon);
				this.Icon = MyIcon;
			}
				
			string strImage0 = szImageFolder + "Update_00.png";
			string strImage1 = szImageFolder + "Update_01.png";
			string strImage2 = szImageFolder + "Update_02.png";
			string strImage3 = szImageFolder + "Update_03.png";
			string strImage4 = szImageFolder + "Update_04.png";
			string strImage5 = szImageFolder + "Update_05.png";
			string strImage6 = szImageFolder + "Update_06.png";
			string strImage7 = szImageFolder + "Update_07.png";
			string strImage8 = szImageFolder + "InstallSuccess.png";
			string strImage9 = szImageFolder + "info_icon_1.png";
			string strImage10 = szImageFolder + "Info_icon_2.png";

			if (File.Exists (strImage0))
			{
				// Image.FromFile keeps the file open while the image exists, so these PNGs stay
				// locked for the life of the form.
				Image_Send_0 = Image.FromFile(strImage0); 
			}

			if (File.Exists (strImage1))
			{
				Image_Send_1 = Image.FromFile(strImage1); 
			}

			if (File.Exists (strImage2))
			{
				Image_Send_2 = Image.FromFile(strImage2); 
			}

			if (File.Exists (strImage3))
			{
				Image_Send_3 = Image.FromFile(strImage3); 
			}

			if (File.Exists (strImage4))
			{
				Image_Send_4 = Image.FromFile(strImage4); 
			}

			if (File.Exists (strImage5))
			{
				Image_Send_5 = Image.FromFile(strImage5); 
			}

			if (File.Exists (strImage6))
			{
				Image_Send_6 = Image.FromFile(strImage6); 
			}

			if (File.Exists (strImage7))
			{
				Image_Send_7 = Image.FromFile(strImage7); 
			}
	
			if (File.Exists (strImage8))
			{
				Image_Success = Image.FromFile(strImage8); 
			}
			
			// info_icon_1.png becomes the error image and Info_icon_2.png the info image.
			if (File.Exists (strImage9))
			{
				Image_Error = Image.FromFile(strImage9); 
			}
			if (File.Exists (strImage10))
			{
				Image_Info = Image.FromFile(strImage10); 
			}		
		}	

		private void timer_Animation_Tick(object sender, System.EventArgs e)
		{
			// Shows frame iIndex, then advances it and wraps after 7, so the frames run 0, 1, …,
			// 7, 0. At the default 100 ms interval one full cycle takes 0.8 s. The check at the
			// top returns any out-of-range index to frame 0.
			if (iIndex > 7){
				iIndex = 0; 
			}

			if(iIndex == 0) 
			{
				label_Icon.Image = Image_Send_0;
			}
			else if (1 == iIndex)
			{
				label_Icon.Image = Image_Send_1;
			}
			else if (2 == iIndex)
			{
				label_Icon.Image = Image_Send_2;
			}
			else if (3 == iIndex)
			{
				label_Icon.Image = Image_Send_3;
			}
			else if (4 == iIndex)
			{
				label_Icon.Image = Image_Send_4;
			}
			else if (5 == iIndex)
			{
				label_Icon.Image = Image_Send_5;
			}
			else if (6 == iIndex)
			{
				label_Icon.Image = Image_Send_6;
			}
			else if (7 == iIndex)
			{
				label_Icon.Image = Image_Send_7;
			}
			else
			{
				label_Icon.Image = Image_Send_0;
			}


			if (iIndex < 7){
				iIndex ++; 
			}
			else
			{
				iIndex = 0; 
			}
		}

		private void button_OK_Click(object sender, System.EventArgs e)
		{
			// The flag is set before Close, so any completion handler that runs after this point
			// sees it and leaves the UI and the registry alone.
			this.bFormClosing = true; 
			this.Close();
		}

		private void Form1_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Clears APNWindowLaunched under HKEY_CURRENT_USER. A missing key or an access failure
			// is ignored and closing goes on.
			try {
				RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(reg_Key, true); 		
				regKey.SetValue("APNWindowLaunched", 0); 
				regKey.Close(); 
			} catch {}

			// Notifies up to four possible windows, found by caption; each caption must match in
			// full, including its four trailing spaces. The message parameters are 1,1 after a
			// finished check or install and 0,0 otherwise. Each SendMessage waits until the target
			// has handled the message.
			int wnd = FindWindow(null, "Alririo 3G Connection Manager    "); 
			if(bIsUpdated) 
			{
				SendMessage(wnd, 1825, 1, 1); 
			}
			else {
				SendMessage(wnd, 1825, 0, 0); 
			}	
			
			wnd = FindWindow(null, "Gateway 3G Connection Manager    "); 
			if(bIsUpdated) 
			{
				SendMessage(wnd, 1825, 1, 1); 
			}
			else {
				SendMessage(wnd, 1825, 0, 0); 
			}	

			wnd = FindWindow(null, "Calmelix Bell 3G Connection Manager    "); 
			if(bIsUpdated) 
			{
				SendMessage(wnd, 1825, 1, 1); 
			}
			else {
				SendMessage(wnd, 1825, 0, 0); 
			}	

			wnd = FindWindow(null, "Founder 3G Connection Manager    "); 
			if(bIsUpdated) 
			{
				SendMessage(wnd, 1825, 1, 1); 
			}
			else {
				SendMessage(wnd, 1825, 0, 0); 
			}			

		}


		//===================================== 
		// Determine whether it's an XP machine. 
		//===================================== 
		public static bool IsXP()
		{
			// True only on the Win32NT platform with major version 5 and a minor version other
			// than 0, that is 5.1 and 5.2. Version 5.0, version 6 and later, and other platforms
			// give false, and those are the cases in which the install runs icacls.
			bool blRes = false;

			System.OperatingSystem osInfo = System.Environment.OSVersion;
			System.Version osVer = osInfo.Version;

			if ((osInfo.Platform == System.PlatformID.Win32NT)
				 && ( osVer.Major == 5)
				 && (osVer.Minor != 0))
			{
				blRes = true;
			}
			return blRes;
		}		
	}


}
