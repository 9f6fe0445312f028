/*
 * Holds twelve values as flag and value pairs: each Fil_ bool pairs with a vFil_ value of the same
 * suffix. The hora pair adds Fil_hora_modo and a second DateTime, vFil_hora2. Its members match
 * HISTCDFiltro except that id_mone has a single value. The getters return what the constructor or
 * setters stored, with no checks between fields.
 */
using System;

namespace Seven.Front.Objects
{
    public class HISTDAFiltro
    {
        private bool _Fil_numero;
        private int _vFil_numero;
        private bool _Fil_nombre;
        private string _vFil_nombre;
        private bool _Fil_id_habi;
        private int _vFil_id_habi;
        /// <summary>
        /// Only one int goes with this flag here; there is no vFil_id_mone2 as in HISTCDFiltro.
        /// </summary>
        private bool _Fil_id_mone;
        private int _vFil_id_mone;
        private bool _Fil_hora;
        private int _Fil_hora_modo;
        private DateTime _vFil_hora;
        private DateTime _vFil_hora2;

        /// <summary>
        /// Flags start false, the three int values and Fil_hora_modo at 0, vFil_nombre at null and
        /// both hora values at DateTime.MinValue.
        /// </summary>
        public HISTDAFiltro()
        {
        }

        /// <summary>
        /// Takes the twelve values in field order. Each one passes through its setter, which stores
        /// it without checks.
        /// </summary>
        public HISTDAFiltro(bool Fil_numero, int vFil_numero, bool Fil_nombre, string vFil_nombre, bool Fil_id_habi, int vFil_id_habi, bool Fil_id_mone, int vFil_id_mone, bool Fil_hora, int Fil_hora_modo, DateTime vFil_hora, DateTime vFil_hora2)
        {
            this.Fil_numero = Fil_numero;
            this.vFil_numero = vFil_numero;
            this.Fil_nombre = Fil_nombre;
            this.vFil_nombre = vFil_nombre;
            this.Fil_id_habi = Fil_id_habi;
            this.vFil_id_habi = vFil_id_habi;
            this.Fil_id_mone = Fil_id_mone;
            this.vFil_id_mone = vFil_id_mone;
            this.Fil_hora = Fil_hora;
            this.Fil_hora_modo = Fil_hora_modo;
            this.vFil_hora = vFil_hora;
            this.vFil_hora2 = vFil_hora2;
        }

        public bool Fil_numero
        {
            set { _Fil_numero = value; }
            get { return _Fil_numero; }
        }

        public int vFil_numero
        {
            set { _vFil_numero = value; }
            get { return _vFil_numero; }
        }

        public bool Fil_nombre
        {
            set { _Fil_nombre = value; }
            get { return _Fil_nombre; }
        }

        public string vFil_nombre
        {
            set { _vFil_nombre = value; }
            get { return _vFil_nombre; }
        }

        public bool Fil_id_habi
        {
            set { _Fil_id_habi = value; }
            get { return _Fil_id_habi; }
        }

        public int vFil_id_habi
        {
            set { _vFil_id_habi = value; }
            get { return _vFil_id_habi; }
        }

        public bool Fil_id_mone
        {
            set { _Fil_id_mone = value; }
            get { return _Fil_id_mone; }
        }

        public int vFil_id_mone
        {
            set { _vFil_id_mone = value; }
            get { return _vFil_id_mone; }
        }

        public bool Fil_hora
        {
            set { _Fil_hora = value; }
            get { return _Fil_hora; }
        }

        public int Fil_hora_modo
        {
            set { _Fil_hora_modo = value; }
            get { return _Fil_hora_modo; }
        }

        /// <summary>
        /// vFil_hora and vFil_hora2 are independent. A caller that sets only vFil_hora leaves
        /// vFil_hora2 at DateTime.MinValue, or at whatever it held before.
        /// </summary>
        public DateTime vFil_hora
        {
            set { _vFil_hora = value; }
            get { return _vFil_hora; }
        }

        public DateTime vFil_hora2
        {
            set { _vFil_hora2 = value; }
            get { return _vFil_hora2; }
        }

    }
}
