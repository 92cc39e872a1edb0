using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IO = System.IO;
using Galdanor.Puzzle.PicturePuzzle.Properties;
using System.Xml;

namespace Galdanor.Puzzle.PicturePuzzle
{
    /// <summary>
    /// Form für die Generierung von Puzzle-Bibliotheksvorlagen
    /// </summary>
    public partial class GenerateXmlTemplateForm : Form
    {
        public GenerateXmlTemplateForm()
        {
            // The info text lists every library search path, one per line, after the resource
            // text.
            InitializeComponent();
            this.Icon = Resources.PicturePuzzle;

            // Infotext vorbereiten
            string infoText = Properties.Resources.GenerateTempletInfo;

            // Liste der Suchpfade anfügen
            infoText += "\r\nListe der Suchpfade:";
            foreach(var path in InstalledLibraries.AllPaths)
                infoText += "\r\n* " + path;

            // Infotext anzeigen
            this.textBoxInfoText.Text = infoText;
        }

        /// <summary>
        /// Generierung der Template-Puzzle-Bibliotheksdatei
        /// </summary>
        void GenerateTemplate()
        {
            // The checkbox states are read once, so all entries of one generated file use the same
            // settings.
            bool deactivatePreview = this.checkBoxDeactivatePreview.Checked;
            bool recursive = this.checkBoxRecursive.Checked;
            bool absolutePath = this.checkBoxAbsolutePaths.Checked;

            // Ordner holen
            string folder = this.textBoxFolder.Text.Trim();

            // Ggf. "\\" am Ende entfernen
            folder = folder.TrimEnd('\\');

            // Copyright
            string copyright = this.textBoxCopyright.Text;

            // Liste der Bilddateien ermitteln
            List<string> allImageFiles = new List<string>();
            // Throws when no image is found. buttonGenerate_Click catches the exception and
            // reports it, and the form stays open.
            AddAllImagesFromFolder(allImageFiles, folder, recursive);
            if (allImageFiles.Count < 1)
                throw new Exception("Keine Bilddateien gefunden.");

            // XML-Dokument anlegen
            XmlDocument xdoc = new XmlDocument();
            XmlElementWriter xLib = new XmlElementWriter(xdoc)
                .AddNode("PicturePuzzle");

            // Position, in der der Verzeichnispfad absolut bei den relativen Dateinamen steht
            int folderLen = folder.Length + 1;

            // Pro Bilddatei eine Bepinnung erzeugen
            foreach (var fn in allImageFiles)
            {
                // Bildknoten erzeugen
                var xmlPicture = xLib.AddNode("Picture");

                // The relative name drops the folder and one separator. The folder was trimmed of
                // its trailing backslash, so folderLen always points past that separator. For
                // example, "C:\Pics" gives 8 and "C:\Pics\sub\a.jpg" becomes "sub\a.jpg". Without
                // the trim, the first character of the relative name would be lost.
                if(absolutePath)
                    xmlPicture.AddValue("Image", fn);
                else
                {
                    // relativen Pfad zum Ordner generieren
                    string name = fn.RemoveLeft(folderLen);

                    // Bildknoten
                    xmlPicture.AddValue("Image", name);
                }

                // Copyright
                xmlPicture.AddValue("Copyright", copyright);

                // Falls das Puzzle vom Ersteller im Vorschaufenster nicht in der Haupt-GUI 
                // angezeigt werden soll, muss dieses Element vorhanden sein
                xmlPicture.AddValue("PreviewForbidden", deactivatePreview ? "Y" : "N");
            }

            {
                // Name der Zieldatei herausfinden
                string fileName = FreeFileName(folder, "Generated", ".PuzzleLib.xml");

                // Speichern
                xdoc.Save(fileName);

                // The library file is written into the scanned folder itself, under a name
                // FreeFileName picked so no existing file is overwritten.
                MessageBox.Show("Puzzle-Bibliotheksvorlage gespeichert:\n" + fileName,
                    "Puzzle-Bibliotheksvorlage gespeichert", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Ersten freien Dateinamen im Ordner heraussuchen
        /// </summary>
        /// <param name="folder">Ordner</param>
        /// <param name="nameBase">Namensstamm</param>
        /// <param name="extension">Endung</param>
        /// <returns>Vollständiger Pfad der ersten noch nicht vorhandenen Datei</returns>
        string FreeFileName(string folder, string nameBase, string extension)
        {
            // Tries "Generated.PuzzleLib.xml" first, then "Generated.1.PuzzleLib.xml",
            // "Generated.2.PuzzleLib.xml" and so on, returning the first name not present.
            int maxIndex = 0;

            string fileName = nameBase + extension;
            string fullName = IO.Path.Combine(folder, fileName);

            while (IO.File.Exists(fullName))
            {
                maxIndex++;
                fileName = nameBase + "." + maxIndex + extension;
                fullName = IO.Path.Combine(folder, fileName);
            }

            return fullName;
        }

        /// <summary>
        /// Alle unterstützten Bilddateien rekursiv suchen
        /// </summary>
        /// <param name="allImageFiles">In diese Liste werden die Pfade zu allen gefundenen Bilddateien eingefügt.</param>
        /// <param name="folder">Absoluter Pfad zum durchsuchenden Ordnern</param>
        /// <param name="recurse">Falls <c>true</c>, werden auch die Unterordner durchsucht</param>
        void AddAllImagesFromFolder(List<string> allImageFiles, string folder, bool recurse)
        {
            // zusnächst die Bilddateien suchen
            string[] filesFound = IO.Directory.GetFiles(folder);
            // The extension is compared in lower case, so ".JPG" and ".Png" match as well.
            foreach (var fn in filesFound)
            {
                // Endung prüfen
                string ext = IO.Path.GetExtension(fn).ToLowerInvariant();
                if (ext == ".jpg" || ext == ".jpeg" || ext == ".png" || ext == ".gif" || ext == ".bmp")
                {
                    // Passt
                    allImageFiles.Add(fn);
                }
            }

            // Falls Suche in Unterordnern gefragt ist, diese durchsuchen
            if (!recurse)
                return;

            // Subfolders are searched depth first after the folder's own files. An exception from
            // GetFiles or GetDirectories in any subfolder ends the whole search.
            string[] foldersFound = IO.Directory.GetDirectories(folder);
            foreach (var subFolder in foldersFound)
            {
                // Rekursiv suchen
                AddAllImagesFromFolder(allImageFiles, subFolder, recurse);
            }
        }

        #region Steuerelement-Ereignisse

        private void buttonBrowseFolder_Click(object sender, EventArgs e)
        {
            try
            {
                // Falls die letzte Auswahl noch gilt, diesen Ordner nehmen
                string lastSelect = this.textBoxFolder.Text.Trim();

                // If the previous choice is empty or gone, the start folder falls back step by
                // step: the application folder under AppData, then its parent, then AppData
                // itself.
                if (string.IsNullOrEmpty(lastSelect) || !IO.Directory.Exists(lastSelect))
                {
                    // Suche nach bevorzugtem Startordner
                    string appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

                    // Stamm: Anwendungsdaten zur spezifischen Anwendung ("GaldaNor\PicturePuzzle")
                    lastSelect = IO.Path.Combine(appData, "GaldaNor\\PicturePuzzle");
                    if (!IO.Directory.Exists(lastSelect))
                    {
                        // <user>\Anwendungsdaten\GaldaNor
                        lastSelect = IO.Path.Combine(appData, "GaldaNor");
                    }
                    if (!IO.Directory.Exists(lastSelect))
                    {
                        // <user>\Anwendungsdaten
                        lastSelect = appData;
                    }
                }

                // SelectedPath is only set to an existing folder.
                if (IO.Directory.Exists(lastSelect))
                    this.folderBrowserDialog1.SelectedPath = lastSelect;

                if (this.folderBrowserDialog1.ShowDialog() != DialogResult.OK)
                    return;

                this.textBoxFolder.Text = this.folderBrowserDialog1.SelectedPath;
            }
            catch (Exception ex)
            {
                ex.ReportError();
            }
        }

        private void buttonGenerate_Click(object sender, EventArgs e)
        {
            try
            {
                GenerateTemplate();

                // Setting DialogResult closes the modal form, and this happens only after the
                // template was saved.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            catch (Exception ex)
            {
                ex.ReportError();
            }
        }

        #endregion
    }
}
