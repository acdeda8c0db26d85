namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Properties {
    using System;
    
    
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Local {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Local() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lanrilio.Elemental.Cobra.WindowsFrontend.Properties.Local", typeof(Local).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktive synchronisation ähnelt.
        /// </summary>
        public static string activeSync {
            get {
                return ResourceManager.GetString("activeSync", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap addImg {
            get {
                object obj = ResourceManager.GetObject("addImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Würden Sie gern zusätzliche Materialeigenschaftsdaten anwenden?ähnelt.
        /// </summary>
        public static string additionalDataMaterialChangeMessage {
            get {
                return ResourceManager.GetString("additionalDataMaterialChangeMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nach Verfallsdatum ähnelt.
        /// </summary>
        public static string afterExpirationDate {
            get {
                return ResourceManager.GetString("afterExpirationDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alle ähnelt.
        /// </summary>
        public static string all {
            get {
                return ResourceManager.GetString("all", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktueller Filter: ähnelt.
        /// </summary>
        public static string appliedFilterName {
            get {
                return ResourceManager.GetString("appliedFilterName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Übernehmen ähnelt.
        /// </summary>
        public static string apply {
            get {
                return ResourceManager.GetString("apply", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Trotzdem übernehmen ähnelt.
        /// </summary>
        public static string applyAnyway {
            get {
                return ResourceManager.GetString("applyAnyway", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Flächendichte ähnelt.
        /// </summary>
        public static string areaDensity {
            get {
                return ResourceManager.GetString("areaDensity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Bild {0} ist bereits vorhanden. Möchten Sie es ersetzen? ähnelt.
        /// </summary>
        public static string askReplaceImageQuestion {
            get {
                return ResourceManager.GetString("askReplaceImageQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Bilder ({0}) sind bereits vorhanden. Möchten Sie die Bilder ersetzen? ähnelt.
        /// </summary>
        public static string askReplaceImagesQuestion {
            get {
                return ResourceManager.GetString("askReplaceImagesQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bilder bereits vorhanden ähnelt.
        /// </summary>
        public static string askReplaceImagesTitle {
            get {
                return ResourceManager.GetString("askReplaceImagesTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bild bereits vorhanden ähnelt.
        /// </summary>
        public static string askReplaceImageTitle {
            get {
                return ResourceManager.GetString("askReplaceImageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Baugruppe ähnelt.
        /// </summary>
        public static string assembly {
            get {
                return ResourceManager.GetString("assembly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Als Text ähnelt.
        /// </summary>
        public static string asText {
            get {
                return ResourceManager.GetString("asText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hochgeladene Dateien ähnelt.
        /// </summary>
        public static string attachedFiles {
            get {
                return ResourceManager.GetString("attachedFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Audit ähnelt.
        /// </summary>
        public static string audit {
            get {
                return ResourceManager.GetString("audit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unvollständiges Audit ähnelt.
        /// </summary>
        public static string auditIncomplete {
            get {
                return ResourceManager.GetString("auditIncomplete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Authentifizierung ähnelt.
        /// </summary>
        public static string authentication {
            get {
                return ResourceManager.GetString("authentication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die E-Mail-Konto ähnelt.
        /// </summary>
        public static string automationMailAccount {
            get {
                return ResourceManager.GetString("automationMailAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0
        ///
        ///, ähnelt.
        /// </summary>
        public static string automationRuleDescriptionConcatFormat {
            get {
                return ResourceManager.GetString("automationRuleDescriptionConcatFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Automatisierungsregel ähnelt.
        /// </summary>
        public static string automationRuleName {
            get {
                return ResourceManager.GetString("automationRuleName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Automatisierungsregel wurde erfolgreich aktualisiert. ähnelt.
        /// </summary>
        public static string automationRuleWasUpdatedMessage {
            get {
                return ResourceManager.GetString("automationRuleWasUpdatedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ziel ähnelt.
        /// </summary>
        public static string automationStepTarget {
            get {
                return ResourceManager.GetString("automationStepTarget", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Auswirkung ähnelt.
        /// </summary>
        public static string automationStepWhat {
            get {
                return ResourceManager.GetString("automationStepWhat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wann ähnelt.
        /// </summary>
        public static string automationStepWhen {
            get {
                return ResourceManager.GetString("automationStepWhen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Welche? ähnelt.
        /// </summary>
        public static string automationStepWhich {
            get {
                return ResourceManager.GetString("automationStepWhich", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Automatisierung ähnelt.
        /// </summary>
        public static string automatisation {
            get {
                return ResourceManager.GetString("automatisation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verfügbar nach Neustart ähnelt.
        /// </summary>
        public static string availableAfterRestart {
            get {
                return ResourceManager.GetString("availableAfterRestart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verfügbare Daten ähnelt.
        /// </summary>
        public static string availableData {
            get {
                return ResourceManager.GetString("availableData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ende ähnelt.
        /// </summary>
        public static string averageend {
            get {
                return ResourceManager.GetString("averageend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Start ähnelt.
        /// </summary>
        public static string averagestart {
            get {
                return ResourceManager.GetString("averagestart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dateipfad ähnelt.
        /// </summary>
        public static string basePath {
            get {
                return ResourceManager.GetString("basePath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vor Ausstellungsdatum ähnelt.
        /// </summary>
        public static string beforeIssueDate {
            get {
                return ResourceManager.GetString("beforeIssueDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bearbeitung starten ähnelt.
        /// </summary>
        public static string beginTransaction {
            get {
                return ResourceManager.GetString("beginTransaction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap bugImg {
            get {
                object obj = ResourceManager.GetObject("bugImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nach Ordnungszahl ähnelt.
        /// </summary>
        public static string byAtomicNumber {
            get {
                return ResourceManager.GetString("byAtomicNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nach Elementsymbol ähnelt.
        /// </summary>
        public static string byElementSymbol {
            get {
                return ResourceManager.GetString("byElementSymbol", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Updatemode value ähnelt.
        /// </summary>
        public static string byValue {
            get {
                return ResourceManager.GetString("byValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abrechen ähnelt.
        /// </summary>
        public static string cancel {
            get {
                return ResourceManager.GetString("cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Karat ähnelt.
        /// </summary>
        public static string carat {
            get {
                return ResourceManager.GetString("carat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Änderungsprotokoll ähnelt.
        /// </summary>
        public static string Changelog {
            get {
                return ResourceManager.GetString("Changelog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Überprüfung läuft... ähnelt.
        /// </summary>
        public static string checkingFirstTimeSetup {
            get {
                return ResourceManager.GetString("checkingFirstTimeSetup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Überprüfung läuft… ähnelt.
        /// </summary>
        public static string checkingLicense {
            get {
                return ResourceManager.GetString("checkingLicense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap checkmarkImg {
            get {
                object obj = ResourceManager.GetObject("checkmarkImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wählen Sie eine zu ladende Lizenzdatei aus ähnelt.
        /// </summary>
        public static string chooseLicenseFileToLoad {
            get {
                return ResourceManager.GetString("chooseLicenseFileToLoad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speichern ähnelt.
        /// </summary>
        public static string commit {
            get {
                return ResourceManager.GetString("commit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kommunikationsfehler aufgetreten ähnelt.
        /// </summary>
        public static string communicationSyncError {
            get {
                return ResourceManager.GetString("communicationSyncError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Konzentration ähnelt.
        /// </summary>
        public static string concentration {
            get {
                return ResourceManager.GetString("concentration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Inhalt ähnelt.
        /// </summary>
        public static string concentrationContent {
            get {
                return ResourceManager.GetString("concentrationContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bedingungsnamen ähnelt.
        /// </summary>
        public static string conditionNames {
            get {
                return ResourceManager.GetString("conditionNames", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bedingungszeitraum ähnelt.
        /// </summary>
        public static string conditionTime {
            get {
                return ResourceManager.GetString("conditionTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verbunden ähnelt.
        /// </summary>
        public static string connected {
            get {
                return ResourceManager.GetString("connected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap connectedDevicesImg {
            get {
                object obj = ResourceManager.GetObject("connectedDevicesImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verbindung erfolgt auf dem Computer ähnelt.
        /// </summary>
        public static string connectionOnComputer {
            get {
                return ResourceManager.GetString("connectionOnComputer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Host: {0}
        ///Überprüfen Sie die Netzwerkverbindung. ähnelt.
        /// </summary>
        public static string connectString {
            get {
                return ResourceManager.GetString("connectString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Inhalt ähnelt.
        /// </summary>
        public static string content {
            get {
                return ResourceManager.GetString("content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Info kopieren ähnelt.
        /// </summary>
        public static string copyInfo {
            get {
                return ResourceManager.GetString("copyInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kopie von ähnelt.
        /// </summary>
        public static string copyOf {
            get {
                return ResourceManager.GetString("copyOf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Seriellanschluss konnte nicht ordnungsgemäß geschlossen werden. Wenn der Fehler anhält, starten Sie das Gerät neu. ähnelt.
        /// </summary>
        public static string CouldNotClosePortMessage {
            get {
                return ResourceManager.GetString("CouldNotClosePortMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Seriellanschluss konnte nicht geöffnet werden. Wenn der Fehler anhält, starten Sie das Gerät neu. ähnelt.
        /// </summary>
        public static string CouldNotOpenPortMessage {
            get {
                return ResourceManager.GetString("CouldNotOpenPortMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Elemental Analyzer Background Service konnte nicht so konfiguriert werden, dass er beim Systemstart automatisch ausgeführt wird. ähnelt.
        /// </summary>
        public static string couldNotSetServiceStartOnBoot {
            get {
                return ResourceManager.GetString("couldNotSetServiceStartOnBoot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Impulsrate ähnelt.
        /// </summary>
        public static string countRate {
            get {
                return ResourceManager.GetString("countRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Refkount rate ähnelt.
        /// </summary>
        public static string countRateNormalizedCurrent {
            get {
                return ResourceManager.GetString("countRateNormalizedCurrent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Impulse ähnelt.
        /// </summary>
        public static string counts {
            get {
                return ResourceManager.GetString("counts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Erstelle ähnelt.
        /// </summary>
        public static string create {
            get {
                return ResourceManager.GetString("create", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Berichte erstellen mit ähnelt.
        /// </summary>
        public static string createReportsWithName {
            get {
                return ResourceManager.GetString("createReportsWithName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neue Vorlage erstellen ähnelt.
        /// </summary>
        public static string createTemplate {
            get {
                return ResourceManager.GetString("createTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Erstellt am ähnelt.
        /// </summary>
        public static string creationDate {
            get {
                return ResourceManager.GetString("creationDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Erstellzeit ähnelt.
        /// </summary>
        public static string creationTime {
            get {
                return ResourceManager.GetString("creationTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Möglicherweise sind die Anmeldeinformationen für die Verbindung nicht korrekt. ähnelt.
        /// </summary>
        public static string credentialsRequired {
            get {
                return ResourceManager.GetString("credentialsRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Benutzerdefinierte Aktionen werden nicht unterstützt. ähnelt.
        /// </summary>
        public static string customActionNotSupported {
            get {
                return ResourceManager.GetString("customActionNotSupported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datensynchronisierung fehlgeschlagen ähnelt.
        /// </summary>
        public static string databaseSyncError {
            get {
                return ResourceManager.GetString("databaseSyncError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datum ähnelt.
        /// </summary>
        public static string date {
            get {
                return ResourceManager.GetString("date", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datum Beginn: ähnelt.
        /// </summary>
        public static string dateEarliest {
            get {
                return ResourceManager.GetString("dateEarliest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datum Ende: ähnelt.
        /// </summary>
        public static string dateLatest {
            get {
                return ResourceManager.GetString("dateLatest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beim letzten Start der App wurde eine mutmaßliche Datumsmanipulation festgestellt. Bitte überprüfen Sie die Systemzeit! ähnelt.
        /// </summary>
        public static string dateTamperedMessage {
            get {
                return ResourceManager.GetString("dateTamperedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Systemdatum verändert ähnelt.
        /// </summary>
        public static string dateTamperedTitle {
            get {
                return ResourceManager.GetString("dateTamperedTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datum &amp; Uhrzeit ähnelt.
        /// </summary>
        public static string dateTime {
            get {
                return ResourceManager.GetString("dateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Seit ähnelt.
        /// </summary>
        public static string daysdate {
            get {
                return ResourceManager.GetString("daysdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DE ähnelt.
        /// </summary>
        public static string de {
            get {
                return ResourceManager.GetString("de", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Löschen ähnelt.
        /// </summary>
        public static string delete {
            get {
                return ResourceManager.GetString("delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Möchten Sie die Vorlage &apos;{0}&apos; wirklich löschen? ähnelt.
        /// </summary>
        public static string deleteExportTemplateMessage {
            get {
                return ResourceManager.GetString("deleteExportTemplateMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorlage löschen ähnelt.
        /// </summary>
        public static string deleteExportTemplateTitle {
            get {
                return ResourceManager.GetString("deleteExportTemplateTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sind Sie sicher, dass Sie den Filter {0} entfernen möchten? ähnelt.
        /// </summary>
        public static string deleteFilterMessage {
            get {
                return ResourceManager.GetString("deleteFilterMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bild löschen ähnelt.
        /// </summary>
        public static string deleteImage {
            get {
                return ResourceManager.GetString("deleteImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Möchten Sie das Bild {0} wirklich löschen? ähnelt.
        /// </summary>
        public static string deleteImageMessage {
            get {
                return ResourceManager.GetString("deleteImageMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap deleteImg {
            get {
                object obj = ResourceManager.GetObject("deleteImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lizenz löschen ähnelt.
        /// </summary>
        public static string deleteLicense {
            get {
                return ResourceManager.GetString("deleteLicense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lizenz vom Gerät löschen? ähnelt.
        /// </summary>
        public static string deleteLicenseAreYouSure {
            get {
                return ResourceManager.GetString("deleteLicenseAreYouSure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Möchten Sie die Vorlage &apos;{0}&apos; wirklich löschen? ähnelt.
        /// </summary>
        public static string deleteReportTemplateMessage {
            get {
                return ResourceManager.GetString("deleteReportTemplateMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorlage löschen ähnelt.
        /// </summary>
        public static string deleteReportTemplateTitle {
            get {
                return ResourceManager.GetString("deleteReportTemplateTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Benennung ähnelt.
        /// </summary>
        public static string designation {
            get {
                return ResourceManager.GetString("designation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ausführliches Protokoll ähnelt.
        /// </summary>
        public static string detailLog {
            get {
                return ResourceManager.GetString("detailLog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Detailliertes Log ähnelt.
        /// </summary>
        public static string detailLogFrontend {
            get {
                return ResourceManager.GetString("detailLogFrontend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messergebnis ähnelt.
        /// </summary>
        public static string detailResults {
            get {
                return ResourceManager.GetString("detailResults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aufnahme ähnelt.
        /// </summary>
        public static string details {
            get {
                return ResourceManager.GetString("details", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DeviceAdded ähnelt.
        /// </summary>
        public static string deviceAddedImage {
            get {
                return ResourceManager.GetString("deviceAddedImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gerätename ähnelt.
        /// </summary>
        public static string deviceName {
            get {
                return ResourceManager.GetString("deviceName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geräte ähnelt.
        /// </summary>
        public static string devices {
            get {
                return ResourceManager.GetString("devices", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gertetyp ähnelt.
        /// </summary>
        public static string devicetype {
            get {
                return ResourceManager.GetString("devicetype", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Verzeichnis {0} existiert nicht. Bitte wählen Sie einen anderen Pfad aus. ähnelt.
        /// </summary>
        public static string directoryNotFoundError {
            get {
                return ResourceManager.GetString("directoryNotFoundError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Deaktiviert ähnelt.
        /// </summary>
        public static string disabled {
            get {
                return ResourceManager.GetString("disabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Änderung verwerfen ähnelt.
        /// </summary>
        public static string discard {
            get {
                return ResourceManager.GetString("discard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nicht verbunden ähnelt.
        /// </summary>
        public static string disconnected {
            get {
                return ResourceManager.GetString("disconnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap documentImg {
            get {
                object obj = ResourceManager.GetObject("documentImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap doubletickImg {
            get {
                object obj = ResourceManager.GetObject("doubletickImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap downloadImg {
            get {
                object obj = ResourceManager.GetObject("downloadImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Port2Port-Konfigurationsprotokoll herunterladen ähnelt.
        /// </summary>
        public static string downloadServiceLog {
            get {
                return ResourceManager.GetString("downloadServiceLog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Drag and Drop {0}.Datei ähnelt.
        /// </summary>
        public static string dragDropFileName {
            get {
                return ResourceManager.GetString("dragDropFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Drilldown ähnelt.
        /// </summary>
        public static string drillDown {
            get {
                return ResourceManager.GetString("drillDown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Datenträger {0} wurde nicht gefunden. Bitte wählen Sie einen anderen Pfad aus. ähnelt.
        /// </summary>
        public static string driveNotFoundError {
            get {
                return ResourceManager.GetString("driveNotFoundError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ziehen Sie die Lizenzdatei hierhin ähnelt.
        /// </summary>
        public static string dropLicenseHere {
            get {
                return ResourceManager.GetString("dropLicenseHere", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap duplicateImg {
            get {
                object obj = ResourceManager.GetObject("duplicateImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aufnahmezeit ähnelt.
        /// </summary>
        public static string duration {
            get {
                return ResourceManager.GetString("duration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap dxl_flatImg {
            get {
                object obj = ResourceManager.GetObject("dxl_flatImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitstempel: ähnelt.
        /// </summary>
        public static string EarliestTimeStamp {
            get {
                return ResourceManager.GetString("EarliestTimeStamp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap edit_viewImg {
            get {
                object obj = ResourceManager.GetObject("edit_viewImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Benutzerdaten des Eintrags geändert ähnelt.
        /// </summary>
        public static string editedUserDataEntry {
            get {
                return ResourceManager.GetString("editedUserDataEntry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap editImg {
            get {
                object obj = ResourceManager.GetObject("editImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bearbeiten ähnelt.
        /// </summary>
        public static string editing {
            get {
                return ResourceManager.GetString("editing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sie haben Änderungen an dem Export vorgenommen, die nicht gespeichert wurden. Möchten Sie den Export erstellen? ähnelt.
        /// </summary>
        public static string editingUnsavedExport {
            get {
                return ResourceManager.GetString("editingUnsavedExport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sie haben Änderungen an dem Bericht vorgenommen, die nicht gespeichert wurden. Möchten Sie den Bericht erstellen? ähnelt.
        /// </summary>
        public static string editingUnsavedReport {
            get {
                return ResourceManager.GetString("editingUnsavedReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Element ähnelt.
        /// </summary>
        public static string element {
            get {
                return ResourceManager.GetString("element", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Element(e) ähnelt.
        /// </summary>
        public static string elements {
            get {
                return ResourceManager.GetString("elements", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EN ähnelt.
        /// </summary>
        public static string en {
            get {
                return ResourceManager.GetString("en", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktiviert ähnelt.
        /// </summary>
        public static string enabled {
            get {
                return ResourceManager.GetString("enabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bitte geben Sie einen Namen (optional) für das Gerät ein. ähnelt.
        /// </summary>
        public static string enterDeviceNameMessage {
            get {
                return ResourceManager.GetString("enterDeviceNameMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die fehlerhafte Messung ähnelt.
        /// </summary>
        public static string erroneousReading {
            get {
                return ResourceManager.GetString("erroneousReading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehler ähnelt.
        /// </summary>
        public static string error {
            get {
                return ResourceManager.GetString("error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap errorImg {
            get {
                object obj = ResourceManager.GetObject("errorImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dieser Name ist bereits vorhanden ähnelt.
        /// </summary>
        public static string errorNameAlreadyExists {
            get {
                return ResourceManager.GetString("errorNameAlreadyExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datenlesefehler aufgetreten ähnelt.
        /// </summary>
        public static string errorOnRetrieveData {
            get {
                return ResourceManager.GetString("errorOnRetrieveData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Skala ähnelt.
        /// </summary>
        public static string escale {
            get {
                return ResourceManager.GetString("escale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ausführen am ähnelt.
        /// </summary>
        public static string executeAtTime {
            get {
                return ResourceManager.GetString("executeAtTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ausführen an ähnelt.
        /// </summary>
        public static string executeOnDays {
            get {
                return ResourceManager.GetString("executeOnDays", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ihre Lizenz ist abgelaufen. ähnelt.
        /// </summary>
        public static string expiredWarning {
            get {
                return ResourceManager.GetString("expiredWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ihre Lizenz läuft ab ähnelt.
        /// </summary>
        public static string expirtaionWarning {
            get {
                return ResourceManager.GetString("expirtaionWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datendatei mit gültigem Namen {0} erstellen ähnelt.
        /// </summary>
        public static string exportDataWithName {
            get {
                return ResourceManager.GetString("exportDataWithName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Export laufend ähnelt.
        /// </summary>
        public static string exporting {
            get {
                return ResourceManager.GetString("exporting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap exportingImg {
            get {
                object obj = ResourceManager.GetObject("exportingImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die fehlgeschlagen - unter Untergrenze ähnelt.
        /// </summary>
        public static string failNegative {
            get {
                return ResourceManager.GetString("failNegative", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fataler Fehler ähnelt.
        /// </summary>
        public static string fatalError {
            get {
                return ResourceManager.GetString("fatalError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap fenxt_flatImg {
            get {
                object obj = ResourceManager.GetObject("fenxt_flatImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beschreibung ähnelt.
        /// </summary>
        public static string fieldDesignation {
            get {
                return ResourceManager.GetString("fieldDesignation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datei ähnelt.
        /// </summary>
        public static string file {
            get {
                return ResourceManager.GetString("file", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die angegebene Datei konnte nicht gefunden werden. ähnelt.
        /// </summary>
        public static string fileNotFound {
            get {
                return ResourceManager.GetString("fileNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dateiziel ähnelt.
        /// </summary>
        public static string FileTarget {
            get {
                return ResourceManager.GetString("FileTarget", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap fileTargetImg {
            get {
                object obj = ResourceManager.GetObject("fileTargetImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Filter {0} ist bereits vorhanden. Möchten Sie {0} trotzdem speichern? ähnelt.
        /// </summary>
        public static string filterAlreadyExists {
            get {
                return ResourceManager.GetString("filterAlreadyExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap filterImg {
            get {
                object obj = ResourceManager.GetObject("filterImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Filtereinstellungen ähnelt.
        /// </summary>
        public static string filterSettings {
            get {
                return ResourceManager.GetString("filterSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Angewendete Filter: ähnelt.
        /// </summary>
        public static string filtersused {
            get {
                return ResourceManager.GetString("filtersused", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Angewendete Filter: ähnelt.
        /// </summary>
        public static string filterTimes {
            get {
                return ResourceManager.GetString("filterTimes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nach Benutzerfeld filtern ähnelt.
        /// </summary>
        public static string filterUserField {
            get {
                return ResourceManager.GetString("filterUserField", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datei suchen ähnelt.
        /// </summary>
        public static string findFile {
            get {
                return ResourceManager.GetString("findFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Ersteinrichtung abschließen ähnelt.
        /// </summary>
        public static string finishFirstTimeSetup {
            get {
                return ResourceManager.GetString("finishFirstTimeSetup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ersteinrichtung ähnelt.
        /// </summary>
        public static string firstTimeSetup {
            get {
                return ResourceManager.GetString("firstTimeSetup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge mit dem RTF-Text der Ersteinrichtung.
        /// </summary>
        public static string FirstTimeSetupMessageRtf {
            get {
                return ResourceManager.GetString("FirstTimeSetupMessageRtf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Für alle Elemente ähnelt.
        /// </summary>
        public static string forAllElements {
            get {
                return ResourceManager.GetString("forAllElements", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verbotenes Zeichen: ähnelt.
        /// </summary>
        public static string forbiddenCharacter {
            get {
                return ResourceManager.GetString("forbiddenCharacter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap forbiddenImg {
            get {
                object obj = ResourceManager.GetObject("forbiddenImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Format ähnelt.
        /// </summary>
        public static string format {
            get {
                return ResourceManager.GetString("format", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fr ähnelt.
        /// </summary>
        public static string fr {
            get {
                return ResourceManager.GetString("fr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datumsspanne ähnelt.
        /// </summary>
        public static string fromtodate {
            get {
                return ResourceManager.GetString("fromtodate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die FTP ähnelt.
        /// </summary>
        public static string ftp {
            get {
                return ResourceManager.GetString("ftp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Elemental Analyzer Lite ähnelt.
        /// </summary>
        public static string FxtBasicLicense {
            get {
                return ResourceManager.GetString("FxtBasicLicense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Allgemein ähnelt.
        /// </summary>
        public static string general {
            get {
                return ResourceManager.GetString("general", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Allgemeiner Fehler ähnelt.
        /// </summary>
        public static string generalError {
            get {
                return ResourceManager.GetString("generalError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Goldinhalt ähnelt.
        /// </summary>
        public static string goldContent {
            get {
                return ResourceManager.GetString("goldContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die nicht vorhanden ist ähnelt.
        /// </summary>
        public static string goldNotPresent {
            get {
                return ResourceManager.GetString("goldNotPresent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die nicht erkannt wird ähnelt.
        /// </summary>
        public static string goldPlateNotDetected {
            get {
                return ResourceManager.GetString("goldPlateNotDetected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die vorhanden ist ähnelt.
        /// </summary>
        public static string goldPlateProbable {
            get {
                return ResourceManager.GetString("goldPlateProbable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die möglicherweise ist ähnelt.
        /// </summary>
        public static string goldPlateSuspect {
            get {
                return ResourceManager.GetString("goldPlateSuspect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die schwer ähnelt.
        /// </summary>
        public static string heavy {
            get {
                return ResourceManager.GetString("heavy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap helpImg {
            get {
                object obj = ResourceManager.GetObject("helpImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Systemprüfungen ausblenden ähnelt.
        /// </summary>
        public static string hideSystemChecks {
            get {
                return ResourceManager.GetString("hideSystemChecks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hohe Filter ähnelt.
        /// </summary>
        public static string highFilter {
            get {
                return ResourceManager.GetString("highFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hoher Nickelgehalt ähnelt.
        /// </summary>
        public static string hightNickelContent {
            get {
                return ResourceManager.GetString("hightNickelContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Host ähnelt.
        /// </summary>
        public static string host {
            get {
                return ResourceManager.GetString("host", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bilddateien (JPG, PNG, GIF)|*.JPG;*.PNG;*.GIF ähnelt.
        /// </summary>
        public static string imageFileDialogFilter {
            get {
                return ResourceManager.GetString("imageFileDialogFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge für Bilder.
        /// </summary>
        public static string images {
            get {
                return ResourceManager.GetString("images", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keinen analysierten Wert in das Material einbeziehen ähnelt.
        /// </summary>
        public static string includeNoneAnalyzedFromMaterial {
            get {
                return ResourceManager.GetString("includeNoneAnalyzedFromMaterial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Dateiname enthält Formatangaben, von denen nicht alle aufgelöst werden können. ähnelt.
        /// </summary>
        public static string incompleteFormatTokens {
            get {
                return ResourceManager.GetString("incompleteFormatTokens", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ungültig ähnelt.
        /// </summary>
        public static string inconclusive {
            get {
                return ResourceManager.GetString("inconclusive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Format des Host-Namens ist nicht korrekt ähnelt.
        /// </summary>
        public static string incorrectUriFormat {
            get {
                return ResourceManager.GetString("incorrectUriFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Informationen ähnelt.
        /// </summary>
        public static string information {
            get {
                return ResourceManager.GetString("information", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die App hat nicht genügend Berechtigungen zum Anlegen und Schreiben von Dateien im angegebenen Pfad ähnelt.
        /// </summary>
        public static string insufficientPermissionsFileAccess {
            get {
                return ResourceManager.GetString("insufficientPermissionsFileAccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der eingegebene Wert ist kein gültiger ganzzahliger Wert ähnelt.
        /// </summary>
        public static string intValidMessage {
            get {
                return ResourceManager.GetString("intValidMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der eingegebene Wert überschreitet den zulässigen maximalen Wert von {0} ähnelt.
        /// </summary>
        public static string intValidMessageMax {
            get {
                return ResourceManager.GetString("intValidMessageMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der eingegebene Wert liegt unter dem zulässigen Minimalwert von {0} ähnelt.
        /// </summary>
        public static string intValidMessageMin {
            get {
                return ResourceManager.GetString("intValidMessageMin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der eingegebe Wert muss als Ganzzahl zwischen {0} und {1} Zahlen angegeben werden. ähnelt.
        /// </summary>
        public static string intValidMessageMinMax {
            get {
                return ResourceManager.GetString("intValidMessageMinMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ungültige Datei ähnelt.
        /// </summary>
        public static string invalidSignature {
            get {
                return ResourceManager.GetString("invalidSignature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beim Zugriff auf die Lizenzdatei ist ein Fehler aufgetreten. Bitte überprüfen Sie Dateibenennung und Berechtigungen. ähnelt.
        /// </summary>
        public static string ioError {
            get {
                return ResourceManager.GetString("ioError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ausgestellt am ähnelt.
        /// </summary>
        public static string issuedOn {
            get {
                return ResourceManager.GetString("issuedOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap katana_flatImg {
            get {
                object obj = ResourceManager.GetObject("katana_flatImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hintergrunddienst nach Windows-Neustart automatisch starten ähnelt.
        /// </summary>
        public static string keepServiceRunning {
            get {
                return ResourceManager.GetString("keepServiceRunning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schlüssel ähnelt.
        /// </summary>
        public static string key {
            get {
                return ResourceManager.GetString("key", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beschriftung ähnelt.
        /// </summary>
        public static string label {
            get {
                return ResourceManager.GetString("label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sprache ähnelt.
        /// </summary>
        public static string language {
            get {
                return ResourceManager.GetString("language", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die In die Cloud hochgeladene Messungen ähnelt.
        /// </summary>
        public static string lastSyncReadings {
            get {
                return ResourceManager.GetString("lastSyncReadings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lizenz ähnelt.
        /// </summary>
        public static string license {
            get {
                return ResourceManager.GetString("license", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Maximale Geräteanzahl ähnelt.
        /// </summary>
        public static string licensedDevices {
            get {
                return ResourceManager.GetString("licensedDevices", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mitbenutzer-Name ähnelt.
        /// </summary>
        public static string licensedTo {
            get {
                return ResourceManager.GetString("licensedTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge mit dem RTF-Text der Lizenzinformationen.
        /// </summary>
        public static string LicenseInfoRtf {
            get {
                return ResourceManager.GetString("LicenseInfoRtf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorhandene Lizenzinformationen wurden erfolgreich überprüft, die Eigenschaften haben sich nicht geändert. ähnelt.
        /// </summary>
        public static string licenseOk {
            get {
                return ResourceManager.GetString("licenseOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Lizenz konnte nicht im Gerät abgelegt werden. Möglicherweise ist der Speicher voll oder aber es sind keine Schreibrechte vorhanden ähnelt.
        /// </summary>
        public static string licenseStoreFailed {
            get {
                return ResourceManager.GetString("licenseStoreFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Leicht ähnelt.
        /// </summary>
        public static string light {
            get {
                return ResourceManager.GetString("light", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Niedrige Filter ähnelt.
        /// </summary>
        public static string lightFilter {
            get {
                return ResourceManager.GetString("lightFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Daten werden geladen ähnelt.
        /// </summary>
        public static string loadingData {
            get {
                return ResourceManager.GetString("loadingData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lade Readings {0} bis {1} von {2} ähnelt.
        /// </summary>
        public static string loadingReadingsWithNumbers {
            get {
                return ResourceManager.GetString("loadingReadingsWithNumbers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ein Fehler ist beim Laden der Lizenzdatei aufgetreten. ähnelt.
        /// </summary>
        public static string loadLicenseFileError {
            get {
                return ResourceManager.GetString("loadLicenseFileError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lokale Datenbankdatei ähnelt.
        /// </summary>
        public static string localDatabaseFile {
            get {
                return ResourceManager.GetString("localDatabaseFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Log ähnelt.
        /// </summary>
        public static string log {
            get {
                return ResourceManager.GetString("log", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Protokollierung ähnelt.
        /// </summary>
        public static string logging {
            get {
                return ResourceManager.GetString("logging", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anmelden ähnelt.
        /// </summary>
        public static string login {
            get {
                return ResourceManager.GetString("login", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Niedrige Filter ähnelt.
        /// </summary>
        public static string lowFilter {
            get {
                return ResourceManager.GetString("lowFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Niedriges Karat ähnelt.
        /// </summary>
        public static string lowKarat {
            get {
                return ResourceManager.GetString("lowKarat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die E-Mail-Ziel ähnelt.
        /// </summary>
        public static string MailTarget {
            get {
                return ResourceManager.GetString("MailTarget", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap mailTargetImg {
            get {
                object obj = ResourceManager.GetObject("mailTargetImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hauptfilter ähnelt.
        /// </summary>
        public static string mainFilter {
            get {
                return ResourceManager.GetString("mainFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Manuelle Verbindungen ähnelt.
        /// </summary>
        public static string manualConnections {
            get {
                return ResourceManager.GetString("manualConnections", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Befehl wurde erfolgreich an das Gerät gesendet. ähnelt.
        /// </summary>
        public static string manualExecutionCommandSuccess {
            get {
                return ResourceManager.GetString("manualExecutionCommandSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktion wurde erfolgreich durchgeführt. Ziel nicht ausgewählt. ähnelt.
        /// </summary>
        public static string manualExecutionDoNothingSuccess {
            get {
                return ResourceManager.GetString("manualExecutionDoNothingSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Testausführung von {0} ist fehlgeschlagen: Interner Fehler bei der Ausführung ähnelt.
        /// </summary>
        public static string manualExecutionErrorActionWithName {
            get {
                return ResourceManager.GetString("manualExecutionErrorActionWithName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Messung konnte nicht von der Datenbank gelesen werden ähnelt.
        /// </summary>
        public static string manualExecutionErrorGetReading {
            get {
                return ResourceManager.GetString("manualExecutionErrorGetReading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei der Ausführung der Datei- oder Namedpipe-Aktion ist ein Ein-/Ausgabefehler aufgetreten. ähnelt.
        /// </summary>
        public static string manualExecutionErrorIO {
            get {
                return ResourceManager.GetString("manualExecutionErrorIO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die E-Mail konnte nicht gesendet werden. ähnelt.
        /// </summary>
        public static string manualExecutionErrorMailSend {
            get {
                return ResourceManager.GetString("manualExecutionErrorMailSend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei der Einrichtung der E-Mail-Verbindung ist ein Fehler aufgetreten. ähnelt.
        /// </summary>
        public static string manualExecutionErrorMailSmtp {
            get {
                return ResourceManager.GetString("manualExecutionErrorMailSmtp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktion konnte nicht ausgeführt werden. Die E-Mail konnte nicht gesendet werden. ähnelt.
        /// </summary>
        public static string manualExecutionErrorMailTargetSend {
            get {
                return ResourceManager.GetString("manualExecutionErrorMailTargetSend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Messwerte konnten nicht gelesen werden ähnelt.
        /// </summary>
        public static string manualExecutionErrorMultiReadings {
            get {
                return ResourceManager.GetString("manualExecutionErrorMultiReadings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Messung konnte nicht gelesen werden ähnelt.
        /// </summary>
        public static string manualExecutionErrorSingleReading {
            get {
                return ResourceManager.GetString("manualExecutionErrorSingleReading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Testausführung von {0} ist fehlgeschlagen: Ausnahmefehler ähnelt.
        /// </summary>
        public static string manualExecutionException {
            get {
                return ResourceManager.GetString("manualExecutionException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei der Testausführung kam es zu einer Ausnahme bei der asynchronen Ergebnisabfrage ähnelt.
        /// </summary>
        public static string manualExecutionExceptionGetReadingTask {
            get {
                return ResourceManager.GetString("manualExecutionExceptionGetReadingTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Export konnte nicht korrekt in die Datei {0} geschrieben werden. ähnelt.
        /// </summary>
        public static string manualExecutionExceptionSaveFile {
            get {
                return ResourceManager.GetString("manualExecutionExceptionSaveFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Testausführung an {0} {1} ist fehlgeschlagen: Ausnahmefehler ähnelt.
        /// </summary>
        public static string manualExecutionExceptionWithExportName {
            get {
                return ResourceManager.GetString("manualExecutionExceptionWithExportName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Testausführung von {0} ist fehlgeschlagen: Interner Fehler bei der Ausführung ähnelt.
        /// </summary>
        public static string manualExecutionExceptionWithName {
            get {
                return ResourceManager.GetString("manualExecutionExceptionWithName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Testausführung an {0} {1} ist fehlgeschlagen: Ausnahmefehler ähnelt.
        /// </summary>
        public static string manualExecutionExceptionWithReportName {
            get {
                return ResourceManager.GetString("manualExecutionExceptionWithReportName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Exporttyp {0} ist ungültig oder nicht verfügbar ähnelt.
        /// </summary>
        public static string manualExecutionExporterNotFound {
            get {
                return ResourceManager.GetString("manualExecutionExporterNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei der Testausführung kam es zu einer Ausnahme ähnelt.
        /// </summary>
        public static string manualExecutionExportException {
            get {
                return ResourceManager.GetString("manualExecutionExportException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Testausführung war erfolgreich, der Export wurde an das Ziel gesendet. ähnelt.
        /// </summary>
        public static string manualExecutionExportSuccess {
            get {
                return ResourceManager.GetString("manualExecutionExportSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Testausführung wurde erfolgreich durchgeführt, der Inhalt wurde in die Datei {0} geschrieben. ähnelt.
        /// </summary>
        public static string manualExecutionFileTargetSaveSuccess {
            get {
                return ResourceManager.GetString("manualExecutionFileTargetSaveSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Auswirkungseinstellung ist ungültig: Die App hat nicht genügend Berechtigungen, um im angegebenen Verzeichnis zu schreiben ähnelt.
        /// </summary>
        public static string manualExecutionFileTargetUnauthorizedAccess {
            get {
                return ResourceManager.GetString("manualExecutionFileTargetUnauthorizedAccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei der Ausführung ist ein interner Fehler aufgetreten ähnelt.
        /// </summary>
        public static string manualExecutionInnerError {
            get {
                return ResourceManager.GetString("manualExecutionInnerError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der angegebene Dateipfad enthält ungültige Zeichen ähnelt.
        /// </summary>
        public static string manualExecutionInvalidAttachmentName {
            get {
                return ResourceManager.GetString("manualExecutionInvalidAttachmentName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die E-Mail-Nachricht ist ungültig ähnelt.
        /// </summary>
        public static string manualExecutionInvalidMessage {
            get {
                return ResourceManager.GetString("manualExecutionInvalidMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Auf die Daten kann nicht zugegriffen werden, weil die Datenbank momentan durch einen anderen Prozess gesperrt ist. ähnelt.
        /// </summary>
        public static string manualExecutionLockTimeoutWithName {
            get {
                return ResourceManager.GetString("manualExecutionLockTimeoutWithName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Testausführung war erfolgreich, die E-Mail wurde an einen oder mehrere Empfänger gesendet. ähnelt.
        /// </summary>
        public static string manualExecutionMailTargetSendSuccess {
            get {
                return ResourceManager.GetString("manualExecutionMailTargetSendSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Daten konnten nicht abgerufen werden. Testlauf fehlgeschlagen ähnelt.
        /// </summary>
        public static string manualExecutionNoData {
            get {
                return ResourceManager.GetString("manualExecutionNoData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine E-Mail-Einstellungen gefunden. Bitte überprüfen Sie Ihre Programmeinstellungen. ähnelt.
        /// </summary>
        public static string manualExecutionNoMailSettings {
            get {
                return ResourceManager.GetString("manualExecutionNoMailSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktion erfolgreich durchgeführt. Es war kein Ziel ausgewählt. ähnelt.
        /// </summary>
        public static string manualExecutionNoneTargetSuccess {
            get {
                return ResourceManager.GetString("manualExecutionNoneTargetSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Testlauf fehlgeschlagen, es konnte kein Messwert ermittelt werden ähnelt.
        /// </summary>
        public static string manualExecutionNoReadings {
            get {
                return ResourceManager.GetString("manualExecutionNoReadings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es wurden keine Exporte gefunden, anhand derer der Dateiname erstellt werden könnte ähnelt.
        /// </summary>
        public static string manualExecutionNoReadingsForFilename {
            get {
                return ResourceManager.GetString("manualExecutionNoReadingsForFilename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es wurden keine Exporte gefunden, deren Inhalt in die E-Mail aufgenommen werden könnte ähnelt.
        /// </summary>
        public static string manualExecutionNoReadingsForMail {
            get {
                return ResourceManager.GetString("manualExecutionNoReadingsForMail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Messungen entsprechen nicht den von {0} vorgestellten konfigurierten Informationen ähnelt.
        /// </summary>
        public static string manualExecutionNoReadingsMeetWithName {
            get {
                return ResourceManager.GetString("manualExecutionNoReadingsMeetWithName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Testausführung von {0} fehlgeschlagen: Es sind keine Messungen vorhanden. ähnelt.
        /// </summary>
        public static string manualExecutionNoReadingsWithName {
            get {
                return ResourceManager.GetString("manualExecutionNoReadingsWithName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Testausführung von {0} ist fehlgeschlagen, der Automatisierungsdienst konnte nicht kontaktiert werden ähnelt.
        /// </summary>
        public static string manualExecutionNoService {
            get {
                return ResourceManager.GetString("manualExecutionNoService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Testausführung {0} ist fehlgeschlagen, der Automatisierungsdienst konnte nicht kontaktiert werden ähnelt.
        /// </summary>
        public static string manualExecutionNoServiceWithName {
            get {
                return ResourceManager.GetString("manualExecutionNoServiceWithName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Testausführung von {0} ist fehlgeschlagen, die Regel ist aktuell nicht aktiv ähnelt.
        /// </summary>
        public static string manualExecutionNotActiveWithName {
            get {
                return ResourceManager.GetString("manualExecutionNotActiveWithName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der angegebene Dateipfad ist ungültig ähnelt.
        /// </summary>
        public static string manualExecutionPathInvalid {
            get {
                return ResourceManager.GetString("manualExecutionPathInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der angegebene Dateipfad ist zu lang ähnelt.
        /// </summary>
        public static string manualExecutionPathTooLong {
            get {
                return ResourceManager.GetString("manualExecutionPathTooLong", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Reporttyp {0} ist ungültig oder nicht verfügbar ähnelt.
        /// </summary>
        public static string manualExecutionReporterNotFound {
            get {
                return ResourceManager.GetString("manualExecutionReporterNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei der Testausführung kam es zu einer Ausnahme ähnelt.
        /// </summary>
        public static string manualExecutionReportException {
            get {
                return ResourceManager.GetString("manualExecutionReportException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Testausführung war erfolgreich, das Bericht wurde an das Ziel gesendet. ähnelt.
        /// </summary>
        public static string manualExecutionReportSuccess {
            get {
                return ResourceManager.GetString("manualExecutionReportSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ergebnisse der manuellen Ausführung ähnelt.
        /// </summary>
        public static string manualExecutionResult {
            get {
                return ResourceManager.GetString("manualExecutionResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Testausführung von {0} ist fehlgeschlagen, der Automatisierungsdienst ist nicht gestartet ähnelt.
        /// </summary>
        public static string manualExecutionServiceNotRunningWithName {
            get {
                return ResourceManager.GetString("manualExecutionServiceNotRunningWithName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Messung wurde erfolgreich abgefragt und die eingestellte Materialeigenschaft wurde erfolgreich aktualisiert. ähnelt.
        /// </summary>
        public static string manualExecutionSuccessGetReading {
            get {
                return ResourceManager.GetString("manualExecutionSuccessGetReading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Messwerte wurden erfolgreich abgefragt und die eingestellten Materialeigenschaften wurden erfolgreich aktualisiert. ähnelt.
        /// </summary>
        public static string manualExecutionSuccessMultiReadings {
            get {
                return ResourceManager.GetString("manualExecutionSuccessMultiReadings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Messung wurde erfolgreich abgefragt und die eingestellte Materialeigenschaft wurde erfolgreich aktualisiert. ähnelt.
        /// </summary>
        public static string manualExecutionSuccessSingleReading {
            get {
                return ResourceManager.GetString("manualExecutionSuccessSingleReading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Testausführung von {0} war erfolgreich ähnelt.
        /// </summary>
        public static string manualExecutionSuccessTriggerWithName {
            get {
                return ResourceManager.GetString("manualExecutionSuccessTriggerWithName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Masse ähnelt.
        /// </summary>
        public static string mass {
            get {
                return ResourceManager.GetString("mass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sorte ähnelt.
        /// </summary>
        public static string material {
            get {
                return ResourceManager.GetString("material", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kein Material aus den Elementen kann erstellt werden, solange die Elemente nicht selbst ein Material sind. ähnelt.
        /// </summary>
        public static string materialElementsFirst {
            get {
                return ResourceManager.GetString("materialElementsFirst", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name übernehmen ähnelt.
        /// </summary>
        public static string materialFromName {
            get {
                return ResourceManager.GetString("materialFromName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Elementverhältnis von Norm übernehmen ähnelt.
        /// </summary>
        public static string materialFromSpecification {
            get {
                return ResourceManager.GetString("materialFromSpecification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bezeichnung ähnelt.
        /// </summary>
        public static string materialName {
            get {
                return ResourceManager.GetString("materialName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sortenname, verwendet bei Export ähnelt.
        /// </summary>
        public static string materialNameS {
            get {
                return ResourceManager.GetString("materialNameS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kleine Elemente ausblenden (&lt;0,1%) ähnelt.
        /// </summary>
        public static string materialNone {
            get {
                return ResourceManager.GetString("materialNone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Material &apos;{0}&apos; ausgewählt. ähnelt.
        /// </summary>
        public static string materialSelectedAlias {
            get {
                return ResourceManager.GetString("materialSelectedAlias", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Matrixelement ähnelt.
        /// </summary>
        public static string matrixElement {
            get {
                return ResourceManager.GetString("matrixElement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Max ähnelt.
        /// </summary>
        public static string max {
            get {
                return ResourceManager.GetString("max", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beschrftg. obere Grenze ähnelt.
        /// </summary>
        public static string maxDesignation {
            get {
                return ResourceManager.GetString("maxDesignation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messung von ähnelt.
        /// </summary>
        public static string measurementFrom {
            get {
                return ResourceManager.GetString("measurementFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mittel ähnelt.
        /// </summary>
        public static string medium {
            get {
                return ResourceManager.GetString("medium", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Identifier wird in Option nicht verwendet, da der Pfad ungültig ist ähnelt.
        /// </summary>
        public static string messageCannotWrite {
            get {
                return ResourceManager.GetString("messageCannotWrite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehler ähnelt.
        /// </summary>
        public static string messageError {
            get {
                return ResourceManager.GetString("messageError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Pfad {0}, verweist auf einen Netzwerkort; Identifier wird in Option nicht verwendet. ähnelt.
        /// </summary>
        public static string messageNetworkLocation {
            get {
                return ResourceManager.GetString("messageNetworkLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dieser Pfad: {0} ist ungültig; Identifier wird in Option nicht verwendet. ähnelt.
        /// </summary>
        public static string messageNotAPath {
            get {
                return ResourceManager.GetString("messageNotAPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der angegebene Pfad ist relativ. Bitte geben Sie einen absoluten Pfad an. ähnelt.
        /// </summary>
        public static string messageRelativePath {
            get {
                return ResourceManager.GetString("messageRelativePath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die def s ähnelt.
        /// </summary>
        public static string messageRemovableStorage {
            get {
                return ResourceManager.GetString("messageRemovableStorage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Warnung ähnelt.
        /// </summary>
        public static string messageWarning {
            get {
                return ResourceManager.GetString("messageWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Min ähnelt.
        /// </summary>
        public static string min {
            get {
                return ResourceManager.GetString("min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beschrftg. untere fidu. Gr ähnelt.
        /// </summary>
        public static string minDesignation {
            get {
                return ResourceManager.GetString("minDesignation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die eingegebenen Werte für Termin und Termin müssen nicht leer sein. ähnelt.
        /// </summary>
        public static string minMaxError {
            get {
                return ResourceManager.GetString("minMaxError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Dateipfad enthält Schrägstriche in unterschiedliche Richtungen. Bitte verwenden Sie entweder / oder \. ähnelt.
        /// </summary>
        public static string mixedSlashes {
            get {
                return ResourceManager.GetString("mixedSlashes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Modus ähnelt.
        /// </summary>
        public static string mode {
            get {
                return ResourceManager.GetString("mode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap moveDownImg {
            get {
                object obj = ResourceManager.GetObject("moveDownImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap moveFirstImg {
            get {
                object obj = ResourceManager.GetObject("moveFirstImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap moveLastImg {
            get {
                object obj = ResourceManager.GetObject("moveLastImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap moveLeftImg {
            get {
                object obj = ResourceManager.GetObject("moveLeftImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap moveRightImg {
            get {
                object obj = ResourceManager.GetObject("moveRightImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap moveUpImg {
            get {
                object obj = ResourceManager.GetObject("moveUpImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name ähnelt.
        /// </summary>
        public static string name {
            get {
                return ResourceManager.GetString("name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NamedPipe-Ziel ähnelt.
        /// </summary>
        public static string NamedPipeTarget {
            get {
                return ResourceManager.GetString("NamedPipeTarget", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap namedPipeTargetImg {
            get {
                object obj = ResourceManager.GetObject("namedPipeTargetImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geben Sie den Namen des neuen Datenfelds ein ähnelt.
        /// </summary>
        public static string nameNewDataField {
            get {
                return ResourceManager.GetString("nameNewDataField", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NDT läuft ähnelt.
        /// </summary>
        public static string ndtRunning {
            get {
                return ResourceManager.GetString("ndtRunning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die fehlgeschlagen ähnelt.
        /// </summary>
        public static string negative {
            get {
                return ResourceManager.GetString("negative", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neuer Filter ähnelt.
        /// </summary>
        public static string newFilterName {
            get {
                return ResourceManager.GetString("newFilterName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neue Vorlage ähnelt.
        /// </summary>
        public static string newTemplate {
            get {
                return ResourceManager.GetString("newTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die N ähnelt.
        /// </summary>
        public static string nMatch {
            get {
                return ResourceManager.GetString("nMatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nein ähnelt.
        /// </summary>
        public static string no {
            get {
                return ResourceManager.GetString("no", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine ähnelt.
        /// </summary>
        public static string noConnection {
            get {
                return ResourceManager.GetString("noConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kein Material angegeben. Tag {0} enthält keinen Namen. ähnelt.
        /// </summary>
        public static string noCustomer {
            get {
                return ResourceManager.GetString("noCustomer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Tage ähnelt.
        /// </summary>
        public static string noDay {
            get {
                return ResourceManager.GetString("noDay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Geräte vorhanden ähnelt.
        /// </summary>
        public static string noDevices {
            get {
                return ResourceManager.GetString("noDevices", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kein Ablaufdatum ähnelt.
        /// </summary>
        public static string noExpiration {
            get {
                return ResourceManager.GetString("noExpiration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Datei ausgewählt ähnelt.
        /// </summary>
        public static string noFileSpecified {
            get {
                return ResourceManager.GetString("noFileSpecified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unbekanntes Datum ähnelt.
        /// </summary>
        public static string noIssueDate {
            get {
                return ResourceManager.GetString("noIssueDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Lizenzdatei ähnelt.
        /// </summary>
        public static string noLicenseFile {
            get {
                return ResourceManager.GetString("noLicenseFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Lizenzinformationen verfügbar ähnelt.
        /// </summary>
        public static string noLicenseInfo {
            get {
                return ResourceManager.GetString("noLicenseInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge mit dem RTF-Text für fehlende Lizenzen.
        /// </summary>
        public static string NoLicenseMessageRft {
            get {
                return ResourceManager.GetString("NoLicenseMessageRft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Übereinstimmung finden ähnelt.
        /// </summary>
        public static string noMatch {
            get {
                return ResourceManager.GetString("noMatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine ähnelt.
        /// </summary>
        public static string none {
            get {
                return ResourceManager.GetString("none", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alle Messungen ähnelt.
        /// </summary>
        public static string nonErroneous {
            get {
                return ResourceManager.GetString("nonErroneous", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kein Ziel ähnelt.
        /// </summary>
        public static string NoneTarget {
            get {
                return ResourceManager.GetString("NoneTarget", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap noneTargetImg {
            get {
                object obj = ResourceManager.GetObject("noneTargetImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ungewöhnliches Karat ähnelt.
        /// </summary>
        public static string nonStandardKarat {
            get {
                return ResourceManager.GetString("nonStandardKarat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Messungen ähnelt.
        /// </summary>
        public static string noReadings {
            get {
                return ResourceManager.GetString("noReadings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Messungen ausgewählt. Bitte wählen Sie mindestens eine Messung in der Liste in der Mitte aus. ähnelt.
        /// </summary>
        public static string noReadingsSelected {
            get {
                return ResourceManager.GetString("noReadingsSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nicht erkannt ähnelt.
        /// </summary>
        public static string notDetected {
            get {
                return ResourceManager.GetString("notDetected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nicht lizenziert ähnelt.
        /// </summary>
        public static string notLicensed {
            get {
                return ResourceManager.GetString("notLicensed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Synchronisierung nicht möglich: Lizenzprüfung fehlgeschlagen ähnelt.
        /// </summary>
        public static string notLicensedSyncError {
            get {
                return ResourceManager.GetString("notLicensedSyncError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Firmwareversion wird nicht unterstützt ähnelt.
        /// </summary>
        public static string notSupportedFirmwareSyncError {
            get {
                return ResourceManager.GetString("notSupportedFirmwareSyncError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anzahl der Messungen ähnelt.
        /// </summary>
        public static string numberOfReadings {
            get {
                return ResourceManager.GetString("numberOfReadings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Numerisch ähnelt.
        /// </summary>
        public static string numeric {
            get {
                return ResourceManager.GetString("numeric", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ODBC-Ziel ähnelt.
        /// </summary>
        public static string OdbcTarget {
            get {
                return ResourceManager.GetString("OdbcTarget", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap oDBCTargetImg {
            get {
                object obj = ResourceManager.GetObject("oDBCTargetImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ok ähnelt.
        /// </summary>
        public static string ok {
            get {
                return ResourceManager.GetString("ok", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nachdem alle Daten gesendet wurden ähnelt.
        /// </summary>
        public static string OnCompleteSync {
            get {
                return ResourceManager.GetString("OnCompleteSync", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Am Datum ähnelt.
        /// </summary>
        public static string onDate {
            get {
                return ResourceManager.GetString("onDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nachdem nicht alle Daten gesendet werden konnten ähnelt.
        /// </summary>
        public static string OnIncompleteSync {
            get {
                return ResourceManager.GetString("OnIncompleteSync", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nur fehlerhafte Messungen ähnelt.
        /// </summary>
        public static string onlyErroneous {
            get {
                return ResourceManager.GetString("onlyErroneous", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nur Systemprüfresultate anzeigen ähnelt.
        /// </summary>
        public static string onlyShowSystemChecks {
            get {
                return ResourceManager.GetString("onlyShowSystemChecks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nach jeder Messung ähnelt.
        /// </summary>
        public static string OnReadingSync {
            get {
                return ResourceManager.GetString("OnReadingSync", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nach Ende der Datenübertragung ähnelt.
        /// </summary>
        public static string OnStopSync {
            get {
                return ResourceManager.GetString("OnStopSync", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Täglich um ähnelt.
        /// </summary>
        public static string OnTime {
            get {
                return ResourceManager.GetString("OnTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zusatzfunktionen ähnelt.
        /// </summary>
        public static string otherFeatures {
            get {
                return ResourceManager.GetString("otherFeatures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Synchronisierung kann nicht abgeschlossen werden, da das Gerät keine Verbindung zur Cloud hat. Synchronisierung bei der nächsten Gelegenheit ausgeführt. ähnelt.
        /// </summary>
        public static string partialSync {
            get {
                return ResourceManager.GetString("partialSync", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gut/schlecht ähnelt.
        /// </summary>
        public static string PassFailMode {
            get {
                return ResourceManager.GetString("PassFailMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messung ergab ähnelt.
        /// </summary>
        public static string passFailResult {
            get {
                return ResourceManager.GetString("passFailResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die positiv ähnelt.
        /// </summary>
        public static string passPositive {
            get {
                return ResourceManager.GetString("passPositive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kennwort ähnelt.
        /// </summary>
        public static string password {
            get {
                return ResourceManager.GetString("password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dateipfad zu lang ähnelt.
        /// </summary>
        public static string pathTooLongError {
            get {
                return ResourceManager.GetString("pathTooLongError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Pipename ähnelt.
        /// </summary>
        public static string pipename {
            get {
                return ResourceManager.GetString("pipename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geben Sie bitte einen Dateinamen ein. ähnelt.
        /// </summary>
        public static string pleaseEnterFileName {
            get {
                return ResourceManager.GetString("pleaseEnterFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bitte geben Sie einen Dateipfad ein. ähnelt.
        /// </summary>
        public static string pleaseEnterFilePath {
            get {
                return ResourceManager.GetString("pleaseEnterFilePath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nicht ähnelt.
        /// </summary>
        public static string plusMinus {
            get {
                return ResourceManager.GetString("plusMinus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Port ähnelt.
        /// </summary>
        public static string port {
            get {
                return ResourceManager.GetString("port", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Datenübertragung vom Gerät kann nicht gestartet werden, da der Seriellanschluss geschlossen ist. Bitte überprüfen Sie Ihre Anschlüsse. ähnelt.
        /// </summary>
        public static string PortNotOpenTitle {
            get {
                return ResourceManager.GetString("PortNotOpenTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Seriellanschluss für Datenübertragung vom Gerät muss geöffnet sein (Port2Port) ähnelt.
        /// </summary>
        public static string PortOpenCheckbox {
            get {
                return ResourceManager.GetString("PortOpenCheckbox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die positiv ähnelt.
        /// </summary>
        public static string positive {
            get {
                return ResourceManager.GetString("positive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ppm ähnelt.
        /// </summary>
        public static string ppm {
            get {
                return ResourceManager.GetString("ppm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Testplatten vorhanden, Messung kann unrichtig sein. Bitte UNBEDINGT deren Entfernung prüfen und Messung wiederholen. ähnelt.
        /// </summary>
        public static string presetWarning {
            get {
                return ResourceManager.GetString("presetWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wert vorher:  ähnelt.
        /// </summary>
        public static string previously {
            get {
                return ResourceManager.GetString("previously", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Copyright ähnelt.
        /// </summary>
        public static string productCopyright {
            get {
                return ResourceManager.GetString("productCopyright", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap question_flatImg {
            get {
                object obj = ResourceManager.GetObject("question_flatImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messmodus ähnelt.
        /// </summary>
        public static string readingMode {
            get {
                return ResourceManager.GetString("readingMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messung # ähnelt.
        /// </summary>
        public static string readingNumber {
            get {
                return ResourceManager.GetString("readingNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messnr. vom Gerät ähnelt.
        /// </summary>
        public static string readingNumberFromDevice {
            get {
                return ResourceManager.GetString("readingNumberFromDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Erstellt am ähnelt.
        /// </summary>
        public static string readingTimestamp {
            get {
                return ResourceManager.GetString("readingTimestamp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Empfänger: ähnelt.
        /// </summary>
        public static string receivers {
            get {
                return ResourceManager.GetString("receivers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Innerhalb ähnelt.
        /// </summary>
        public static string relativedate {
            get {
                return ResourceManager.GetString("relativedate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktualisieren ähnelt.
        /// </summary>
        public static string reload {
            get {
                return ResourceManager.GetString("reload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rest ähnelt.
        /// </summary>
        public static string remainder {
            get {
                return ResourceManager.GetString("remainder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fremde Zugriffe ähnelt.
        /// </summary>
        public static string remoteAccess {
            get {
                return ResourceManager.GetString("remoteAccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Entfernte Datenbankdatei ähnelt.
        /// </summary>
        public static string remoteDatabaseFile {
            get {
                return ResourceManager.GetString("remoteDatabaseFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Auf dem Gerät ist bereits eine Lizenzdatei vorhanden. Möchten Sie sie ersetzen? ähnelt.
        /// </summary>
        public static string replaceLicenseAreYouSure {
            get {
                return ResourceManager.GetString("replaceLicenseAreYouSure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bericht ähnelt.
        /// </summary>
        public static string report {
            get {
                return ResourceManager.GetString("report", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei der Berichterstellung ist ein Fehler aufgetreten:
        ///Verwenden Sie einen anderen Namen ähnelt.
        /// </summary>
        public static string reportFileCreationFailedMessageFullException {
            get {
                return ResourceManager.GetString("reportFileCreationFailedMessageFullException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei der Berichterstellung ist ein Fehler aufgetreten: {0}
        ///Verwenden Sie einen anderen Namen ähnelt.
        /// </summary>
        public static string reportFileCreationFailedMessageIOException {
            get {
                return ResourceManager.GetString("reportFileCreationFailedMessageIOException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehler bei der Berichterstellung ähnelt.
        /// </summary>
        public static string reportFileCreationFailedTitle {
            get {
                return ResourceManager.GetString("reportFileCreationFailedTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Berichte ähnelt.
        /// </summary>
        public static string reports {
            get {
                return ResourceManager.GetString("reports", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zurücksetzen ähnelt.
        /// </summary>
        public static string reset {
            get {
                return ResourceManager.GetString("reset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Auflösung ähnelt.
        /// </summary>
        public static string resolution {
            get {
                return ResourceManager.GetString("resolution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Softwareneustart empfohlen ähnelt.
        /// </summary>
        public static string restartRequired {
            get {
                return ResourceManager.GetString("restartRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ergebnis ähnelt.
        /// </summary>
        public static string result {
            get {
                return ResourceManager.GetString("result", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ergebnis ± Sigma ähnelt.
        /// </summary>
        public static string resultHeaderWithSigma {
            get {
                return ResourceManager.GetString("resultHeaderWithSigma", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ergebnis in % ähnelt.
        /// </summary>
        public static string resultHeaderWithUnit {
            get {
                return ResourceManager.GetString("resultHeaderWithUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ergebnis in % ± Sigma ähnelt.
        /// </summary>
        public static string resultHeaderWithUnitAndSigma {
            get {
                return ResourceManager.GetString("resultHeaderWithUnitAndSigma", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap robotImg {
            get {
                object obj = ResourceManager.GetObject("robotImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rückgängig machen ähnelt.
        /// </summary>
        public static string rollback {
            get {
                return ResourceManager.GetString("rollback", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Trotzdem speichern ähnelt.
        /// </summary>
        public static string saveAnyways {
            get {
                return ResourceManager.GetString("saveAnyways", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Automatisierungsregel ähnelt.
        /// </summary>
        public static string saveAutomationRuleTitle {
            get {
                return ResourceManager.GetString("saveAutomationRuleTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Pfaden kopieren ähnelt.
        /// </summary>
        public static string saveCopyInstead {
            get {
                return ResourceManager.GetString("saveCopyInstead", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Daten importieren ähnelt.
        /// </summary>
        public static string saveDataTo {
            get {
                return ResourceManager.GetString("saveDataTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speichern unter ähnelt.
        /// </summary>
        public static string saveExportAs {
            get {
                return ResourceManager.GetString("saveExportAs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Exportvorlage ähnelt.
        /// </summary>
        public static string saveExportTemplateTitle {
            get {
                return ResourceManager.GetString("saveExportTemplateTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sicherung des Bildes unter ähnelt.
        /// </summary>
        public static string saveImageAs {
            get {
                return ResourceManager.GetString("saveImageAs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bild speichern ähnelt.
        /// </summary>
        public static string saveImageErrorTitle {
            get {
                return ResourceManager.GetString("saveImageErrorTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap saveImg {
            get {
                object obj = ResourceManager.GetObject("saveImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sichern unter: ähnelt.
        /// </summary>
        public static string saveName {
            get {
                return ResourceManager.GetString("saveName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bericht speichern unter ähnelt.
        /// </summary>
        public static string saveReportAs {
            get {
                return ResourceManager.GetString("saveReportAs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bericht speichern ähnelt.
        /// </summary>
        public static string saveReportErrorTitle {
            get {
                return ResourceManager.GetString("saveReportErrorTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Berichtsvorlage ähnelt.
        /// </summary>
        public static string saveReportTemplateTitle {
            get {
                return ResourceManager.GetString("saveReportTemplateTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Auswirkung wählen ähnelt.
        /// </summary>
        public static string selectAction {
            get {
                return ResourceManager.GetString("selectAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Basispfad wählen ähnelt.
        /// </summary>
        public static string selectBasePath {
            get {
                return ResourceManager.GetString("selectBasePath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} Datenfelder ausgewählt ähnelt.
        /// </summary>
        public static string selectedData {
            get {
                return ResourceManager.GetString("selectedData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wählen ähnelt.
        /// </summary>
        public static string selectFileFolderShort {
            get {
                return ResourceManager.GetString("selectFileFolderShort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Auswahl ähnelt.
        /// </summary>
        public static string selection {
            get {
                return ResourceManager.GetString("selection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wählen Sie eine Messung für ein Beispiel. ähnelt.
        /// </summary>
        public static string selectReadingForExample {
            get {
                return ResourceManager.GetString("selectReadingForExample", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Senden ähnelt.
        /// </summary>
        public static string send {
            get {
                return ResourceManager.GetString("send", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Absender-E-Mail ähnelt.
        /// </summary>
        public static string senderMail {
            get {
                return ResourceManager.GetString("senderMail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Absender-Name ähnelt.
        /// </summary>
        public static string senderName {
            get {
                return ResourceManager.GetString("senderName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Test-E-Mail senden ähnelt.
        /// </summary>
        public static string sendTestMail {
            get {
                return ResourceManager.GetString("sendTestMail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap serialImg {
            get {
                object obj = ResourceManager.GetObject("serialImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Seriennummer ähnelt.
        /// </summary>
        public static string serialNumber {
            get {
                return ResourceManager.GetString("serialNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Seriennummer, verwendet bei Export ähnelt.
        /// </summary>
        public static string serialNumberS {
            get {
                return ResourceManager.GetString("serialNumberS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Server-Konfiguration ähnelt.
        /// </summary>
        public static string serverSettings {
            get {
                return ResourceManager.GetString("serverSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kommunikationsfehler: Der Dienst hat keine Antwort gesendet ähnelt.
        /// </summary>
        public static string serviceCommunicationError {
            get {
                return ResourceManager.GetString("serviceCommunicationError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Überprüfung der Datenbankverbindung läuft ähnelt.
        /// </summary>
        public static string serviceConnectingToDatabase {
            get {
                return ResourceManager.GetString("serviceConnectingToDatabase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Überprüfung der aktuellen Lizenzinformationen läuft ähnelt.
        /// </summary>
        public static string serviceConnectingToRemoteService {
            get {
                return ResourceManager.GetString("serviceConnectingToRemoteService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap serviceGreenImg {
            get {
                object obj = ResourceManager.GetObject("serviceGreenImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Automatisierungsdienst wird gestartet ähnelt.
        /// </summary>
        public static string serviceInitiating {
            get {
                return ResourceManager.GetString("serviceInitiating", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kommunikationsfehler: Die Verbindung zum Automatisierungsdienst ist abgelaufen ähnelt.
        /// </summary>
        public static string serviceLocalConnectionLost {
            get {
                return ResourceManager.GetString("serviceLocalConnectionLost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Erneute Überprüfung der Datenbankverbindung läuft ähnelt.
        /// </summary>
        public static string serviceReconnectingToDatabase {
            get {
                return ResourceManager.GetString("serviceReconnectingToDatabase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Erneute Überprüfung der aktuellen Lizenzinformationen läuft ähnelt.
        /// </summary>
        public static string serviceReconnectingToRemoteService {
            get {
                return ResourceManager.GetString("serviceReconnectingToRemoteService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap serviceRedImg {
            get {
                object obj = ResourceManager.GetObject("serviceRedImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kommunikationsfehler: Der Server ist für den Dienst nicht erreichbar ähnelt.
        /// </summary>
        public static string serviceRemoteHostNotFound {
            get {
                return ResourceManager.GetString("serviceRemoteHostNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap serviceYellowImg {
            get {
                object obj = ResourceManager.GetObject("serviceYellowImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstellungen ähnelt.
        /// </summary>
        public static string settings {
            get {
                return ResourceManager.GetString("settings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap settingsImg {
            get {
                object obj = ResourceManager.GetObject("settingsImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SFTP ähnelt.
        /// </summary>
        public static string sftp {
            get {
                return ResourceManager.GetString("sftp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SFTP-Ziel ähnelt.
        /// </summary>
        public static string SFTPTarget {
            get {
                return ResourceManager.GetString("SFTPTarget", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap sFTPTargetImg {
            get {
                object obj = ResourceManager.GetObject("sFTPTargetImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messzeitraum ähnelt.
        /// </summary>
        public static string shapingTime {
            get {
                return ResourceManager.GetString("shapingTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anwendung teilen ähnelt.
        /// </summary>
        public static string shareApplication {
            get {
                return ResourceManager.GetString("shareApplication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kurzes Datumsformat ähnelt.
        /// </summary>
        public static string shortDateFormat {
            get {
                return ResourceManager.GetString("shortDateFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Protokoll anzeigen ähnelt.
        /// </summary>
        public static string showLogLocation {
            get {
                return ResourceManager.GetString("showLogLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Programminformationen anzeigen ähnelt.
        /// </summary>
        public static string showProgramInfo {
            get {
                return ResourceManager.GetString("showProgramInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lizenzinformationen von anderen Anbietern anzeigen ähnelt.
        /// </summary>
        public static string showThirdPartyLicenseInfo {
            get {
                return ResourceManager.GetString("showThirdPartyLicenseInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Möchten Sie den Befehl zum Herunterfahren ausführen? Port2Port kann daraufhin nicht weiter laufen ähnelt.
        /// </summary>
        public static string shutdownMessage {
            get {
                return ResourceManager.GetString("shutdownMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sigma ähnelt.
        /// </summary>
        public static string sigmaValue {
            get {
                return ResourceManager.GetString("sigmaValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Seit ähnelt.
        /// </summary>
        public static string sincedate {
            get {
                return ResourceManager.GetString("sincedate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Untergrenze unterschritten ähnelt.
        /// </summary>
        public static string smallerLod {
            get {
                return ResourceManager.GetString("smallerLod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SSL/TLS für ausgehende Verbindungen ähnelt.
        /// </summary>
        public static string smtpServer {
            get {
                return ResourceManager.GetString("smtpServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mittlerer Brennfleck ähnelt.
        /// </summary>
        public static string spotsize {
            get {
                return ResourceManager.GetString("spotsize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SQLite-Filter|*.db;*.s3db ähnelt.
        /// </summary>
        public static string sqliteFilter {
            get {
                return ResourceManager.GetString("sqliteFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SSL/TLS ähnelt.
        /// </summary>
        public static string sslEncryption {
            get {
                return ResourceManager.GetString("sslEncryption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Standard ähnelt.
        /// </summary>
        public static string standard {
            get {
                return ResourceManager.GetString("standard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Standardfilter ähnelt.
        /// </summary>
        public static string standardFilter {
            get {
                return ResourceManager.GetString("standardFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hintergrunddienst beim Systemstart automatisch ausführen ähnelt.
        /// </summary>
        public static string startServiceOnBoot {
            get {
                return ResourceManager.GetString("startServiceOnBoot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Port2Port wird gestartet ähnelt.
        /// </summary>
        public static string startupInfo {
            get {
                return ResourceManager.GetString("startupInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Erstmalige Verbindung zum Lizenzierungsserver erfolgreich ähnelt.
        /// </summary>
        public static string startupInfoComplete {
            get {
                return ResourceManager.GetString("startupInfoComplete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stellt zum ersten Mal Verbindung zum Lizenzierungsserver her ähnelt.
        /// </summary>
        public static string startupInfoConnect {
            get {
                return ResourceManager.GetString("startupInfoConnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Applikation konnte nicht gestartet werden. Möglicherweise ist eine falsche Installation oder fehlende Basiskonfiguration für den Fehler verantwortlich. ähnelt.
        /// </summary>
        public static string startupInfoError {
            get {
                return ResourceManager.GetString("startupInfoError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verbindung zum Lizenzierungsserver verloren. Erneuter Verbindungsversuch... ähnelt.
        /// </summary>
        public static string startupInfoReonnect {
            get {
                return ResourceManager.GetString("startupInfoReonnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktualisierungsvorgang wird beendet... ähnelt.
        /// </summary>
        public static string startupInfoRestart {
            get {
                return ResourceManager.GetString("startupInfoRestart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Prüfung der Lizenzinformationen läuft ähnelt.
        /// </summary>
        public static string startupInfoStart {
            get {
                return ResourceManager.GetString("startupInfoStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Std.abw ähnelt.
        /// </summary>
        public static string stdDev {
            get {
                return ResourceManager.GetString("stdDev", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beschrftg. Std-Abw. ähnelt.
        /// </summary>
        public static string stdDevDesignation {
            get {
                return ResourceManager.GetString("stdDevDesignation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Quelle ähnelt.
        /// </summary>
        public static string storageLocation {
            get {
                return ResourceManager.GetString("storageLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verwenden Sie den Speicherort Ihrer Wahl: ähnelt.
        /// </summary>
        public static string storageLocationCustom {
            get {
                return ResourceManager.GetString("storageLocationCustom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Standardspeicherort ähnelt.
        /// </summary>
        public static string storageLocationDefault {
            get {
                return ResourceManager.GetString("storageLocationDefault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Remotedatenbank ähnelt.
        /// </summary>
        public static string storageLocationRemote {
            get {
                return ResourceManager.GetString("storageLocationRemote", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Betreff ähnelt.
        /// </summary>
        public static string subject {
            get {
                return ResourceManager.GetString("subject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Synchronisierung abgeschlossen ähnelt.
        /// </summary>
        public static string syncComplete {
            get {
                return ResourceManager.GetString("syncComplete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Synchronisierung mit Fehler beendet ähnelt.
        /// </summary>
        public static string syncError {
            get {
                return ResourceManager.GetString("syncError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Synchronisierung ähnelt.
        /// </summary>
        public static string synchronization {
            get {
                return ResourceManager.GetString("synchronization", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Synchronisiert ähnelt.
        /// </summary>
        public static string synchronizes {
            get {
                return ResourceManager.GetString("synchronizes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Synchronisiert ähnelt.
        /// </summary>
        public static string synchronizing {
            get {
                return ResourceManager.GetString("synchronizing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Synchronisierung unvollständig ähnelt.
        /// </summary>
        public static string syncIncomplete {
            get {
                return ResourceManager.GetString("syncIncomplete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Synchronisierung: ähnelt.
        /// </summary>
        public static string syncProgress {
            get {
                return ResourceManager.GetString("syncProgress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Synchronisierung im Gang ähnelt.
        /// </summary>
        public static string syncRunning {
            get {
                return ResourceManager.GetString("syncRunning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Synchronisieren starten ähnelt.
        /// </summary>
        public static string syncStart {
            get {
                return ResourceManager.GetString("syncStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Systemprüfung ähnelt.
        /// </summary>
        public static string SystemCheck {
            get {
                return ResourceManager.GetString("SystemCheck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorlage ähnelt.
        /// </summary>
        public static string template {
            get {
                return ResourceManager.GetString("template", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sie versuchen, eine Vorlage zu löschen, die zumindest von einer Automatisierungsregel verwendet wird. Möchten Sie trotzdem fortfahren? ähnelt.
        /// </summary>
        public static string templateUsedInRuleDeleteMessage {
            get {
                return ResourceManager.GetString("templateUsedInRuleDeleteMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sie versuchen, eine Vorlage zu aktualisieren, die zumindest von einer Automatisierungsregel verwendet wird. Möchten Sie trotzdem fortfahren? ähnelt.
        /// </summary>
        public static string templateUsedInRuleMessage {
            get {
                return ResourceManager.GetString("templateUsedInRuleMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Testergebnis ähnelt.
        /// </summary>
        public static string testResult {
            get {
                return ResourceManager.GetString("testResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beschrftg. Testergebnis ähnelt.
        /// </summary>
        public static string testResultDesignation {
            get {
                return ResourceManager.GetString("testResultDesignation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Daten vom letzten Test wurden zurückgesetzt, da die Lizenz abgelaufen ist. ähnelt.
        /// </summary>
        public static string testResultFirst {
            get {
                return ResourceManager.GetString("testResultFirst", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Text ähnelt.
        /// </summary>
        public static string text {
            get {
                return ResourceManager.GetString("text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die , ähnelt.
        /// </summary>
        public static string textEnumerationSeperator {
            get {
                return ResourceManager.GetString("textEnumerationSeperator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dickenkorrektur ähnelt.
        /// </summary>
        public static string thickness {
            get {
                return ResourceManager.GetString("thickness", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dickenkorrektur ähnelt.
        /// </summary>
        public static string thicknesscorrection {
            get {
                return ResourceManager.GetString("thicknesscorrection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Uhrzeit ähnelt.
        /// </summary>
        public static string time {
            get {
                return ResourceManager.GetString("time", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Diese Automatisierungsregel wird heute nicht ausgeführt (kommt auch zu spät auf. Entscheidung eine Sekunde vor Ausführung). ähnelt.
        /// </summary>
        public static string timeTriggerDescription {
            get {
                return ResourceManager.GetString("timeTriggerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Heute und das letzte Datum ähnelt.
        /// </summary>
        public static string todayAndTheLastDate {
            get {
                return ResourceManager.GetString("todayAndTheLastDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WLAN-Einstellungen öffnen, um eine WLAN-Verbindung herzustellen ähnelt.
        /// </summary>
        public static string toggleWiFi {
            get {
                return ResourceManager.GetString("toggleWiFi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Assemblydetails in Zwischenablage kopieren ähnelt.
        /// </summary>
        public static string toolCopyAssembliesInfo {
            get {
                return ResourceManager.GetString("toolCopyAssembliesInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine neuen Benachrichtigungen ähnelt.
        /// </summary>
        public static string toolTipAcknowledgeInfoMessage {
            get {
                return ResourceManager.GetString("toolTipAcknowledgeInfoMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Export-Datei hinzufügen ähnelt.
        /// </summary>
        public static string toolTipAddExportData {
            get {
                return ResourceManager.GetString("toolTipAddExportData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bild hinzufügen ähnelt.
        /// </summary>
        public static string toolTipAddImageToReading {
            get {
                return ResourceManager.GetString("toolTipAddImageToReading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die neue manuelle Verbindung hinzufügen ähnelt.
        /// </summary>
        public static string toolTipAddManualConnection {
            get {
                return ResourceManager.GetString("toolTipAddManualConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neue Vorlage hinzufügen ähnelt.
        /// </summary>
        public static string toolTipAddNewTemplate {
            get {
                return ResourceManager.GetString("toolTipAddNewTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Symbol hinzufügen ähnelt.
        /// </summary>
        public static string toolTipAddToken {
            get {
                return ResourceManager.GetString("toolTipAddToken", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Filter hinzufügen ähnelt.
        /// </summary>
        public static string toolTipAddUserDataEntryFilter {
            get {
                return ResourceManager.GetString("toolTipAddUserDataEntryFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Filter anwenden ähnelt.
        /// </summary>
        public static string toolTipApplyFilter {
            get {
                return ResourceManager.GetString("toolTipApplyFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Automatisierung ähnelt.
        /// </summary>
        public static string toolTipAutomatisation {
            get {
                return ResourceManager.GetString("toolTipAutomatisation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ohne Speichern zurück ähnelt.
        /// </summary>
        public static string toolTipCancelEditTemplate {
            get {
                return ResourceManager.GetString("toolTipCancelEditTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bearbeitung abbrechen ähnelt.
        /// </summary>
        public static string toolTipCancelMaterialEdit {
            get {
                return ResourceManager.GetString("toolTipCancelMaterialEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gerätename ändern ähnelt.
        /// </summary>
        public static string toolTipChangeDeviceName {
            get {
                return ResourceManager.GetString("toolTipChangeDeviceName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Klicken Sie, um eine zu ladende Lizenzdatei auszuwählen ähnelt.
        /// </summary>
        public static string toolTipChooseLicenseFileToLoad {
            get {
                return ResourceManager.GetString("toolTipChooseLicenseFileToLoad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regel klonen ähnelt.
        /// </summary>
        public static string toolTipCloneTrigger {
            get {
                return ResourceManager.GetString("toolTipCloneTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorlage kopieren ähnelt.
        /// </summary>
        public static string toolTipCopyTemplate {
            get {
                return ResourceManager.GetString("toolTipCopyTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regel erstellen ähnelt.
        /// </summary>
        public static string toolTipCreateTrigger {
            get {
                return ResourceManager.GetString("toolTipCreateTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Filter löschen ähnelt.
        /// </summary>
        public static string toolTipDeleteFilter {
            get {
                return ResourceManager.GetString("toolTipDeleteFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lizenz löschen ähnelt.
        /// </summary>
        public static string toolTipDeleteLicense {
            get {
                return ResourceManager.GetString("toolTipDeleteLicense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die manuelle Verbindung löschen ähnelt.
        /// </summary>
        public static string toolTipDeleteManualConnection {
            get {
                return ResourceManager.GetString("toolTipDeleteManualConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ausgewählte Token löschen ähnelt.
        /// </summary>
        public static string toolTipDeleteSelectedTokens {
            get {
                return ResourceManager.GetString("toolTipDeleteSelectedTokens", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktuelle Vorlage löschen ähnelt.
        /// </summary>
        public static string toolTipDeleteTemplate {
            get {
                return ResourceManager.GetString("toolTipDeleteTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktuelle Regel löschen ähnelt.
        /// </summary>
        public static string toolTipDeleteTrigger {
            get {
                return ResourceManager.GetString("toolTipDeleteTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ausgewählten Benutzerdatensatz löschen ähnelt.
        /// </summary>
        public static string toolTipDeleteUserDataEntry {
            get {
                return ResourceManager.GetString("toolTipDeleteUserDataEntry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gerät Infos ähnelt.
        /// </summary>
        public static string toolTipDetails {
            get {
                return ResourceManager.GetString("toolTipDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorlage bearbeiten ähnelt.
        /// </summary>
        public static string toolTipEditTemplate {
            get {
                return ResourceManager.GetString("toolTipEditTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die abwärts ähnelt.
        /// </summary>
        public static string toolTipEntryDown {
            get {
                return ResourceManager.GetString("toolTipEntryDown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die hinauf ähnelt.
        /// </summary>
        public static string toolTipEntryUp {
            get {
                return ResourceManager.GetString("toolTipEntryUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ausgewählte Messungen ausführen ähnelt.
        /// </summary>
        public static string toolTipExecuteOnSelectedReadings {
            get {
                return ResourceManager.GetString("toolTipExecuteOnSelectedReadings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Als Bild speichern ähnelt.
        /// </summary>
        public static string toolTipExportImage {
            get {
                return ResourceManager.GetString("toolTipExportImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Exportwerte in Zwischenablage kopieren ähnelt.
        /// </summary>
        public static string toolTipExporting {
            get {
                return ResourceManager.GetString("toolTipExporting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Namen zum Speichern des Filters eingeben ähnelt.
        /// </summary>
        public static string toolTipFilterName {
            get {
                return ResourceManager.GetString("toolTipFilterName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Filtereinstellungen anzeigen ähnelt.
        /// </summary>
        public static string toolTipFilterSettings {
            get {
                return ResourceManager.GetString("toolTipFilterSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Filterliste einblenden ähnelt.
        /// </summary>
        public static string toolTipFiltersList {
            get {
                return ResourceManager.GetString("toolTipFiltersList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Ersteinrichtung abschließen ähnelt.
        /// </summary>
        public static string toolTipFinishFirstTimeSetup {
            get {
                return ResourceManager.GetString("toolTipFinishFirstTimeSetup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lizenzinformationen ausblenden ähnelt.
        /// </summary>
        public static string toolTipHideLicenseInfo {
            get {
                return ResourceManager.GetString("toolTipHideLicenseInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Programminformationen ausblenden ähnelt.
        /// </summary>
        public static string toolTipHideProgramInfo {
            get {
                return ResourceManager.GetString("toolTipHideProgramInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bilder gelber Eintrag ähnelt.
        /// </summary>
        public static string toolTipImageViewer {
            get {
                return ResourceManager.GetString("toolTipImageViewer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Als fehlerhaft markieren ähnelt.
        /// </summary>
        public static string toolTipMarkAsErroneous {
            get {
                return ResourceManager.GetString("toolTipMarkAsErroneous", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bild nach links ähnelt.
        /// </summary>
        public static string toolTipMoveLeftImage {
            get {
                return ResourceManager.GetString("toolTipMoveLeftImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bild nach rechts ähnelt.
        /// </summary>
        public static string toolTipMoveRightImage {
            get {
                return ResourceManager.GetString("toolTipMoveRightImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ausgewählte Token nach links verschieben ähnelt.
        /// </summary>
        public static string toolTipMoveSelectedTokensLeft {
            get {
                return ResourceManager.GetString("toolTipMoveSelectedTokensLeft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ausgewählte Token nach rechts verschieben ähnelt.
        /// </summary>
        public static string toolTipMoveSelectedTokensRight {
            get {
                return ResourceManager.GetString("toolTipMoveSelectedTokensRight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verbindung erstellen ähnelt.
        /// </summary>
        public static string toolTipNewManualConnection {
            get {
                return ResourceManager.GetString("toolTipNewManualConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die neues Datenfeld hinzufügen ähnelt.
        /// </summary>
        public static string toolTipNewUserDataField {
            get {
                return ResourceManager.GetString("toolTipNewUserDataField", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Export-Datei ähnelt.
        /// </summary>
        public static string toolTipRemoveExportData {
            get {
                return ResourceManager.GetString("toolTipRemoveExportData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bild ähnelt.
        /// </summary>
        public static string toolTipRemoveImage {
            get {
                return ResourceManager.GetString("toolTipRemoveImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Filter entfernen ähnelt.
        /// </summary>
        public static string toolTipRemoveUserDataEntryFilter {
            get {
                return ResourceManager.GetString("toolTipRemoveUserDataEntryFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Berichte ähnelt.
        /// </summary>
        public static string toolTipReports {
            get {
                return ResourceManager.GetString("toolTipReports", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alle Änderungen zurücksetzen ähnelt.
        /// </summary>
        public static string toolTipResetUserDataEntry {
            get {
                return ResourceManager.GetString("toolTipResetUserDataEntry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Änderungen zurücksetzen ähnelt.
        /// </summary>
        public static string toolTipRevertTrigger {
            get {
                return ResourceManager.GetString("toolTipRevertTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Export-Einstellungen speichern ähnelt.
        /// </summary>
        public static string toolTipSaveExport {
            get {
                return ResourceManager.GetString("toolTipSaveExport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Als benutzerdefinierten Filter speichern ähnelt.
        /// </summary>
        public static string toolTipSaveFilter {
            get {
                return ResourceManager.GetString("toolTipSaveFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bericht speichern ähnelt.
        /// </summary>
        public static string toolTipSaveReport {
            get {
                return ResourceManager.GetString("toolTipSaveReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorlage speichern ähnelt.
        /// </summary>
        public static string toolTipSaveTemplate {
            get {
                return ResourceManager.GetString("toolTipSaveTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktuelle Regel speichern ähnelt.
        /// </summary>
        public static string toolTipSaveTrigger {
            get {
                return ResourceManager.GetString("toolTipSaveTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Daten importieren ähnelt.
        /// </summary>
        public static string toolTipSaveUserData {
            get {
                return ResourceManager.GetString("toolTipSaveUserData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Änderungen im Messungsdatensatz speichern ähnelt.
        /// </summary>
        public static string toolTipSaveUserDataEntryChanges {
            get {
                return ResourceManager.GetString("toolTipSaveUserDataEntryChanges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Änderungen auf alle ausgewählten Messungen übertragen ähnelt.
        /// </summary>
        public static string toolTipSaveUserDataEntryChangesForSelected {
            get {
                return ResourceManager.GetString("toolTipSaveUserDataEntryChangesForSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Basispfad auswählen ähnelt.
        /// </summary>
        public static string toolTipSelectBasePath {
            get {
                return ResourceManager.GetString("toolTipSelectBasePath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Material auswählen ähnelt.
        /// </summary>
        public static string toolTipSelectMaterial {
            get {
                return ResourceManager.GetString("toolTipSelectMaterial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Template ähnelt.
        /// </summary>
        public static string toolTipSelectTemplate {
            get {
                return ResourceManager.GetString("toolTipSelectTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Material setzen ähnelt.
        /// </summary>
        public static string toolTipSetMaterial {
            get {
                return ResourceManager.GetString("toolTipSetMaterial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Material an ausgewählten Messungen setzen ähnelt.
        /// </summary>
        public static string toolTipSetMaterialToSelectedReadings {
            get {
                return ResourceManager.GetString("toolTipSetMaterialToSelectedReadings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstellungen ähnelt.
        /// </summary>
        public static string toolTipSettings {
            get {
                return ResourceManager.GetString("toolTipSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Synchronisierungsstatus-Infopopups zeigen ähnelt.
        /// </summary>
        public static string toolTipShowSyncStatusPopup {
            get {
                return ResourceManager.GetString("toolTipShowSyncStatusPopup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kontexthilfe umschalten ähnelt.
        /// </summary>
        public static string toolTipSwitchContextHelp {
            get {
                return ResourceManager.GetString("toolTipSwitchContextHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die z.B. Dateiname: {0}.{date:yyyy-MM-d ähnelt.
        /// </summary>
        public static string toolTipTokenTextExample {
            get {
                return ResourceManager.GetString("toolTipTokenTextExample", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Diese Automatisierungsregel aktiv ähnelt.
        /// </summary>
        public static string toolTipTriggerActive {
            get {
                return ResourceManager.GetString("toolTipTriggerActive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regelliste einblenden ähnelt.
        /// </summary>
        public static string toolTipTriggerList {
            get {
                return ResourceManager.GetString("toolTipTriggerList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einzoomen ähnelt.
        /// </summary>
        public static string toolTipZoomIn {
            get {
                return ResourceManager.GetString("toolTipZoomIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Automatische Skalierung Ein/Aus ähnelt.
        /// </summary>
        public static string toolTipZoomInOut {
            get {
                return ResourceManager.GetString("toolTipZoomInOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Auszoomen ähnelt.
        /// </summary>
        public static string toolTipZoomOut {
            get {
                return ResourceManager.GetString("toolTipZoomOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transaktion ähnelt.
        /// </summary>
        public static string transaction {
            get {
                return ResourceManager.GetString("transaction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Testlizenz ähnelt.
        /// </summary>
        public static string trialLicense {
            get {
                return ResourceManager.GetString("trialLicense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Möchten Sie die Automatisierungsregel ({0}) wirklich löschen? ähnelt.
        /// </summary>
        public static string triggerDeleteMessage {
            get {
                return ResourceManager.GetString("triggerDeleteMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap undoImg {
            get {
                object obj = ResourceManager.GetObject("undoImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unvorhergesehene Ausnahme aufgetreten ähnelt.
        /// </summary>
        public static string unexpectedException {
            get {
                return ResourceManager.GetString("unexpectedException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einheit ähnelt.
        /// </summary>
        public static string unit {
            get {
                return ResourceManager.GetString("unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unbekannt ähnelt.
        /// </summary>
        public static string unknown {
            get {
                return ResourceManager.GetString("unknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unbekannter Aktionstyp: {0} ähnelt.
        /// </summary>
        public static string unknownActionWithName {
            get {
                return ResourceManager.GetString("unknownActionWithName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap unknownImg {
            get {
                object obj = ResourceManager.GetObject("unknownImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ⚈ ähnelt.
        /// </summary>
        public static string unknownManualExecutionResultIndicator {
            get {
                return ResourceManager.GetString("unknownManualExecutionResultIndicator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unbekannter Modus ähnelt.
        /// </summary>
        public static string UnknownMode {
            get {
                return ResourceManager.GetString("UnknownMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ihre Lizenzinformationen werden nicht erkannt. Bitte laden Sie eine neue Lizenzdatei. ähnelt.
        /// </summary>
        public static string unknownSyncError {
            get {
                return ResourceManager.GetString("unknownSyncError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap unsavedImg {
            get {
                object obj = ResourceManager.GetObject("unsavedImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unbenannt ähnelt.
        /// </summary>
        public static string untitled {
            get {
                return ResourceManager.GetString("untitled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap usbImg {
            get {
                object obj = ResourceManager.GetObject("usbImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Analyzer-Spitzennachweis verwenden ähnelt.
        /// </summary>
        public static string useAnalyzerTopMatch {
            get {
                return ResourceManager.GetString("useAnalyzerTopMatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Authentifizierung ähnelt.
        /// </summary>
        public static string useKeyAuthentification {
            get {
                return ResourceManager.GetString("useKeyAuthentification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anwender ähnelt.
        /// </summary>
        public static string user {
            get {
                return ResourceManager.GetString("user", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bild hinzugefügt ähnelt.
        /// </summary>
        public static string userAddedImage {
            get {
                return ResourceManager.GetString("userAddedImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Benutzerdefiniert ähnelt.
        /// </summary>
        public static string userdata {
            get {
                return ResourceManager.GetString("userdata", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Übernehmen Sie den ausgewählten Wert für alle ausgewählten Einträge? ähnelt.
        /// </summary>
        public static string userDataApplySelectedValueMessage {
            get {
                return ResourceManager.GetString("userDataApplySelectedValueMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sind Sie sicher, dass Sie &apos;{0}&apos; aus der ausgewählten Benutzerdatenliste entfernen wollen? ähnelt.
        /// </summary>
        public static string userDataDeleteValueMessage {
            get {
                return ResourceManager.GetString("userDataDeleteValueMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Benutzerdatensatz ähnelt.
        /// </summary>
        public static string userDataEntry {
            get {
                return ResourceManager.GetString("userDataEntry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sind Sie sicher, dass Sie &apos;{0}&apos; zur ausgewählten Benutzerdatenliste hinzufügen wollen? ähnelt.
        /// </summary>
        public static string userDataRevertValueMessage {
            get {
                return ResourceManager.GetString("userDataRevertValueMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messmodus ähnelt.
        /// </summary>
        public static string usermodename {
            get {
                return ResourceManager.GetString("usermodename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Minimales und maximales Datum müssen vorhanden sein. ähnelt.
        /// </summary>
        public static string validationErrorNoDate {
            get {
                return ResourceManager.GetString("validationErrorNoDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die angegebenen Einstellungen erscheinen ungültig ähnelt.
        /// </summary>
        public static string validationException {
            get {
                return ResourceManager.GetString("validationException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gültig bis ähnelt.
        /// </summary>
        public static string validUntil {
            get {
                return ResourceManager.GetString("validUntil", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beschrftg. Wert ähnelt.
        /// </summary>
        public static string valueDesignation {
            get {
                return ResourceManager.GetString("valueDesignation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Version ähnelt.
        /// </summary>
        public static string version {
            get {
                return ResourceManager.GetString("version", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge für das Warten auf den lokalen Dienst.
        /// </summary>
        public static string waitForLocalService {
            get {
                return ResourceManager.GetString("waitForLocalService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap wifiImg {
            get {
                object obj = ResourceManager.GetObject("wifiImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alle Dateien (*.*)|*.* ähnelt.
        /// </summary>
        public static string wildFileDialogFilter {
            get {
                return ResourceManager.GetString("wildFileDialogFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hintergrunddienst ähnelt.
        /// </summary>
        public static string windowsService {
            get {
                return ResourceManager.GetString("windowsService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Inklusive fehlerhafter Messungen ähnelt.
        /// </summary>
        public static string withErroneous {
            get {
                return ResourceManager.GetString("withErroneous", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mit Systemprüfresultaten ähnelt.
        /// </summary>
        public static string withSystemChecks {
            get {
                return ResourceManager.GetString("withSystemChecks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Dateiname enthält Formatangaben mit falschem Format. ähnelt.
        /// </summary>
        public static string wrongFormatTokens {
            get {
                return ResourceManager.GetString("wrongFormatTokens", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sie haben Elemental Lite mit einer Vollversionslizenz ausgestattet ähnelt.
        /// </summary>
        public static string wrongProduct {
            get {
                return ResourceManager.GetString("wrongProduct", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap xl2_flatImg {
            get {
                object obj = ResourceManager.GetObject("xl2_flatImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap xl3_flatImg {
            get {
                object obj = ResourceManager.GetObject("xl3_flatImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ja ähnelt.
        /// </summary>
        public static string yes {
            get {
                return ResourceManager.GetString("yes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap zoomInImg {
            get {
                object obj = ResourceManager.GetObject("zoomInImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap zoomOutImg {
            get {
                object obj = ResourceManager.GetObject("zoomOutImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
