/*
 * Carries two bool flags, an int mode, two DateTime values and a second int as a plain holder with
 * no logic. Each property reads and writes its private field directly, and the constructor sets
 * all six through those properties.
 */
using System;

namespace Seven.Front.Objects
{
    public class OFFacturaDetFiltro
    {
        private bool _Fil_Fecha;
        /// <summary>
        /// Fil_Fecha_modo is an unchecked int, and no allowed set of values is defined here.
        /// </summary>
        private int _Fil_Fecha_modo;
        private DateTime _vFil_Fecha;
        /// <summary>
        /// Nothing requires vFil_Fecha2 to be on or after vFil_Fecha, and both default to
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _vFil_Fecha2;
        private bool _Fil_id_con0;
        private int _vFil_id_con0;

        public OFFacturaDetFiltro()
        {

        }

        /// <summary>
        /// Fil_Fecha and Fil_id_con0 are stored apart from their values, so a false flag does not
        /// clear the matching date or int.
        /// </summary>
        public OFFacturaDetFiltro(bool Fil_Fecha, int Fil_Fecha_modo, DateTime vFil_Fecha, DateTime vFil_Fecha2, bool Fil_id_con0, int vFil_id_con0)
        {
            this.Fil_Fecha = Fil_Fecha;
            this.Fil_Fecha_modo = Fil_Fecha_modo;
            this.vFil_Fecha = vFil_Fecha;
            this.vFil_Fecha2 = vFil_Fecha2;
            this.Fil_id_con0 = Fil_id_con0;
            this.vFil_id_con0 = vFil_id_con0;

        }

        public bool Fil_Fecha
        {
            get { return _Fil_Fecha; }
            set { _Fil_Fecha = value; }
        }
        public int Fil_Fecha_modo
        {
            get { return _Fil_Fecha_modo; }
            set { _Fil_Fecha_modo = value; }
        }
        public DateTime vFil_Fecha
        {
            get { return _vFil_Fecha; }
            set { _vFil_Fecha = value; }
        }
        public DateTime vFil_Fecha2
        {
            get { return _vFil_Fecha2; }
            set { _vFil_Fecha2 = value; }
        }
        public bool Fil_id_con0
        {
            get { return _Fil_id_con0; }
            set { _Fil_id_con0 = value; }
        }
        public int vFil_id_con0
        {
            get { return _vFil_id_con0; }
            set { _vFil_id_con0 = value; }
        }

    }
}
