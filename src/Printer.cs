/*
 * Exposes a ViewerControl's print-job settings as a separate object. Each property forwards its
 * get or set to the matching member of the viewer given at construction, so Printer keeps no
 * settings of its own and every change lands on the viewer at once. Two Printer objects built on
 * the same viewer therefore see each other's changes.
 */
namespace JalvoRia.VBReport {
    using System;
    using System.Drawing.Printing;

    public class Printer {
        /// <summary>
        /// The only state. The constructor sets it once and nothing replaces it, so this Printer
        /// stays bound to one viewer for its lifetime.
        /// </summary>
        private ViewerControl viewerControl;
        /// <summary>
        /// The viewer is stored without a null check; with null, every later property access throws
        /// NullReferenceException.
        /// </summary>
        public Printer(ViewerControl viewer) {
            viewerControl = viewer;
        }
        /// <summary>
        /// Gets or sets Duplex of printing    
        /// </summary>
        public Duplex Duplex {
            get {
                return viewerControl.Duplex;
            }
            set {
                viewerControl.Duplex = value;
            }
        }
        /// <summary>
        /// Gets or sets the number of copies to print
        /// </summary>        
        public System.Int16 Copies {
            get {
                return viewerControl.Copies;
            }
            set {
                viewerControl.Copies = value;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether the document is full color
        /// </summary>
        public bool ColorMode {
            get {
                return viewerControl.ColorMode;
            }
            set {
                viewerControl.ColorMode = value;
            }
        }
        /// <summary>
        /// Gets or sets the document resolution, in dots per inch 
        /// </summary>
        public PrinterResolution PrinterResolution {
            get {
                return viewerControl.PrinterResolution;
            }
            set {
                viewerControl.PrinterResolution = value;
            }
        }
        /// <summary>
        /// Gets or sets the paper source for printing
        /// </summary>
        public PaperSource PaperSource {
            get {
                return viewerControl.PaperSource;
            }
            set {
                viewerControl.PaperSource = value;
            }
        }
        /// <summary>
        /// Gets the printer name
        /// </summary>        
        public string Name {
            // Read-only here, and read from the viewer's PrinterName rather than from a member
            // named Name.
            get {
                return viewerControl.PrinterName;
            }
        }
        /// <summary>
        /// Gets or sets the job pages
        /// </summary>
        public int JobPages {
            get {
                return viewerControl.JobPages;
            }
            set {
                viewerControl.JobPages = value;
            }
        }
        /// <summary>
        /// Sets a value indicating whether printing will force to collate
        /// </summary>
        public bool ForceCollate {
            // Write-only, with no getter, so callers cannot read the current collate setting back
            // through Printer.
            set {
                viewerControl.ForceCollate = value;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether chart and layer out of range from printable area will be printed
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool IgnoreInvalidArea {
            // EditorBrowsableState.Never hides this from IntelliSense, yet it stays public and
            // forwards like the other settings.
            get {
                return viewerControl.IgnoreInvalidArea;
            }
            set {
                viewerControl.IgnoreInvalidArea = value;
            }
        }
    }
}
