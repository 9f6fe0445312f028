/*
 * Holds fourteen values as flag and value pairs: each bool named Fil_ plus a suffix has a matching
 * vFil_ value with the same suffix. The fecha_emision and fecha_vencim pairs each add a second
 * DateTime ending in 2 and an int ending in _modo. The class ties nothing together, so setting a
 * value never sets its flag. The full constructor takes all fourteen values in field order, and
 * the getters return exactly what was stored.
 */
using System;

namespace Seven.Front.Objects
{
    public class CuentaCasaFiltro
    {
        /// <summary>
        /// Each bool here and its vFil_ partner are independent fields. A flag set to true whose
        /// value was never set still reads 0, null or DateTime.MinValue.
        /// </summary>
        private bool _Fil_id_tipo;
        private int _vFil_id_tipo;
        private bool _Fil_nombre_titular;
        private string _vFil_nombre_titular;
        private bool _Fil_num_tarj;
        private int _vFil_num_tarj;
        private bool _Fil_fecha_emision;
        /// <summary>
        /// The emision criterion spans four fields: the flag, this int and two DateTime values. The
        /// int is stored with no range check, so any int is kept.
        /// </summary>
        private int _Fil_fecha_emision_modo;
        private DateTime _vFil_fecha_emision;
        private DateTime _vFil_fecha_emision2;
        private bool _Fil_fecha_vencim;
        private int _Fil_fecha_vencim_modo;
        private DateTime _vFil_fecha_vencim;
        private DateTime _vFil_fecha_vencim2;

        /// <summary>
        /// Every flag starts false, both ints start at 0, vFil_nombre_titular starts at null and
        /// all four DateTime values start at DateTime.MinValue.
        /// </summary>
        public CuentaCasaFiltro()
        {
        }

        /// <summary>
        /// Argument order matches the field order above. Two adjacent DateTime arguments, such as
        /// vFil_fecha_emision and vFil_fecha_emision2, can therefore be swapped without a compile
        /// error, and the mistake only shows when the values are read.
        /// </summary>
        public CuentaCasaFiltro(bool Fil_id_tipo, int vFil_id_tipo, bool Fil_nombre_titular, string vFil_nombre_titular, bool Fil_num_tarj, int vFil_num_tarj, bool Fil_fecha_emision, int Fil_fecha_emision_modo, DateTime vFil_fecha_emision, DateTime vFil_fecha_emision2, bool Fil_fecha_vencim, int Fil_fecha_vencim_modo, DateTime vFil_fecha_vencim, DateTime vFil_fecha_vencim2)
        {
            this.Fil_id_tipo = Fil_id_tipo;
            this.vFil_id_tipo = vFil_id_tipo;
            this.Fil_nombre_titular = Fil_nombre_titular;
            this.vFil_nombre_titular = vFil_nombre_titular;
            this.Fil_num_tarj = Fil_num_tarj;
            this.vFil_num_tarj = vFil_num_tarj;
            this.Fil_fecha_emision = Fil_fecha_emision;
            this.Fil_fecha_emision_modo = Fil_fecha_emision_modo;
            this.vFil_fecha_emision = vFil_fecha_emision;
            this.vFil_fecha_emision2 = vFil_fecha_emision2;
            this.Fil_fecha_vencim = Fil_fecha_vencim;
            this.Fil_fecha_vencim_modo = Fil_fecha_vencim_modo;
            this.vFil_fecha_vencim = vFil_fecha_vencim;
            this.vFil_fecha_vencim2 = vFil_fecha_vencim2;
        }

        public bool Fil_id_tipo
        {
            set { _Fil_id_tipo = value; }
            get { return _Fil_id_tipo; }
        }

        public int vFil_id_tipo
        {
            set { _vFil_id_tipo = value; }
            get { return _vFil_id_tipo; }
        }

        public bool Fil_nombre_titular
        {
            set { _Fil_nombre_titular = value; }
            get { return _Fil_nombre_titular; }
        }

        public string vFil_nombre_titular
        {
            set { _vFil_nombre_titular = value; }
            get { return _vFil_nombre_titular; }
        }

        public bool Fil_num_tarj
        {
            set { _Fil_num_tarj = value; }
            get { return _Fil_num_tarj; }
        }

        /// <summary>
        /// vFil_num_tarj is an int, so the value side of this pair is numeric and starts at 0, not
        /// null.
        /// </summary>
        public int vFil_num_tarj
        {
            set { _vFil_num_tarj = value; }
            get { return _vFil_num_tarj; }
        }

        public bool Fil_fecha_emision
        {
            set { _Fil_fecha_emision = value; }
            get { return _Fil_fecha_emision; }
        }

        public int Fil_fecha_emision_modo
        {
            set { _Fil_fecha_emision_modo = value; }
            get { return _Fil_fecha_emision_modo; }
        }

        public DateTime vFil_fecha_emision
        {
            set { _vFil_fecha_emision = value; }
            get { return _vFil_fecha_emision; }
        }

        public DateTime vFil_fecha_emision2
        {
            set { _vFil_fecha_emision2 = value; }
            get { return _vFil_fecha_emision2; }
        }

        public bool Fil_fecha_vencim
        {
            set { _Fil_fecha_vencim = value; }
            get { return _Fil_fecha_vencim; }
        }

        public int Fil_fecha_vencim_modo
        {
            set { _Fil_fecha_vencim_modo = value; }
            get { return _Fil_fecha_vencim_modo; }
        }

        /// <summary>
        /// vFil_fecha_vencim and vFil_fecha_vencim2 are stored as given. Nothing compares them, so
        /// the reader gets them in whatever order the caller passed.
        /// </summary>
        public DateTime vFil_fecha_vencim
        {
            set { _vFil_fecha_vencim = value; }
            get { return _vFil_fecha_vencim; }
        }

        public DateTime vFil_fecha_vencim2
        {
            set { _vFil_fecha_vencim2 = value; }
            get { return _vFil_fecha_vencim2; }
        }

    }
}
