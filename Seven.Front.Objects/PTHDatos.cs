/*
 * Carries one record made of a DateTime, fecha, and seven int counters, and has no logic of its
 * own. Values go in through the eight-argument constructor or the setters and come back unchanged
 * through the getters. No counter is checked against another, so nothing ties libres, ocup, reserv
 * and the rest together or keeps any of them non-negative.
 */
namespace Seven.Front.Objects {
    using System;
    
    public class PTHDatos {
        
        private System.DateTime _fecha;
        
        private int _libres;
        
        private int _total_release;
        
        private int _booking_disp;
        
        private int _ford_cupos;
        
        private int _ocup;
        
        private int _reserv;
        
        private int _salen;
        
        /// <summary>
        /// Leaves every counter at 0 and fecha at DateTime.MinValue. A reader cannot tell an unset
        /// date from a real one without comparing it against that value.
        /// </summary>
        public PTHDatos() {
        }
        
        /// <summary>
        /// Arguments are taken by position and every one after the first is an int, so swapping two
        /// counters in a call still compiles and stores each under the other's name.
        /// </summary>
        public PTHDatos(System.DateTime fecha, int libres, int total_release, int booking_disp, int ford_cupos, int ocup, int reserv, int salen) {
            this._fecha = fecha;
            this._libres = libres;
            this._total_release = total_release;
            this._booking_disp = booking_disp;
            this._ford_cupos = ford_cupos;
            this._ocup = ocup;
            this._reserv = reserv;
            this._salen = salen;
        }
        
        public System.DateTime fecha {
            get {
                return this._fecha;
            }
            set {
                this._fecha = value;
            }
        }
        
        public int libres {
            get {
                return this._libres;
            }
            set {
                this._libres = value;
            }
        }
        
        public int total_release {
            get {
                return this._total_release;
            }
            set {
                this._total_release = value;
            }
        }
        
        public int booking_disp {
            get {
                return this._booking_disp;
            }
            set {
                this._booking_disp = value;
            }
        }
        
        public int ford_cupos {
            get {
                return this._ford_cupos;
            }
            set {
                this._ford_cupos = value;
            }
        }
        
        public int ocup {
            get {
                return this._ocup;
            }
            set {
                this._ocup = value;
            }
        }
        
        public int reserv {
            get {
                return this._reserv;
            }
            set {
                this._reserv = value;
            }
        }
        
        public int salen {
            get {
                return this._salen;
            }
            set {
                this._salen = value;
            }
        }
    }
}
