/*
 * Event arguments that carry one TPImage, which is set in the constructor and read-only afterward
 * because the TpImage setter is private.
 */
using System;

namespace TraderPad.Model {
    // Event Argument that have a TPImage property
    public class MarkerFinishEventArgs : EventArgs {
        public TPImage TpImage {
            get {
                return  bg;
            }
            private set {
                bg = value;
            }
        }

        public MarkerFinishEventArgs (TPImage tpImage) {
            this.TpImage = tpImage;
        }

        private TPImage bg;
    }

}
