/*
 * Keeps a set of filter criteria as plain stored values. It has the same fields, types and
 * constructor order as BloqueoHabitacionFiltro, but the two are unrelated types and neither can be
 * assigned to the other. Each criterion is a bool next to its value; the two date criteria add an
 * int mode and a second DateTime. Nothing here validates, orders or combines the values.
 */
using System;

namespace Seven.Front.Objects
{
    public class PreasignacionHabitacionFiltro
    {
        #region Private variables

        /// <summary>
        /// Each _Fil bool sits directly above the _vFil value it pairs with, and the properties and
        /// constructor follow the same sequence.
        /// </summary>
        private bool _Fil_id_thab;
        private int _vFil_id_thab;
        private bool _Fil_piso;
        private string _vFil_piso;
        private bool _Fil_fecha_desde;
        /// <summary>
        /// The mode is an unconstrained int with no range check here. Its meaning is decided by the
        /// code that reads the filter.
        /// </summary>
        private int _Fil_fecha_desde_modo;
        private DateTime _vFil_fecha_desde;
        /// <summary>
        /// DateTime fields are value types, so an unset one holds DateTime.MinValue rather than
        /// null.
        /// </summary>
        private DateTime _vFil_fecha_desde2;
        private bool _Fil_fecha_hasta;
        private int _Fil_fecha_hasta_modo;
        private DateTime _vFil_fecha_hasta;
        private DateTime _vFil_fecha_hasta2;
        private bool _Fil_observaciones;
        private string _vFil_observaciones;

        #endregion

        #region Constructors

        /// <summary>
        /// Everything stays at its default: false bools, zero ints and modes, null strings and
        /// DateTime.MinValue dates.
        /// </summary>
        public PreasignacionHabitacionFiltro() { }

        /// <summary>
        /// Fourteen positional parameters come in runs of the same type, such as the bool, int,
        /// DateTime, DateTime group for each date, so a swapped argument compiles. Values go
        /// through the property setters.
        /// </summary>
        public PreasignacionHabitacionFiltro(bool Fil_id_thab, int vFil_id_thab, bool Fil_piso, string vFil_piso, bool Fil_fecha_desde, int Fil_fecha_desde_modo, DateTime vFil_fecha_desde, DateTime vFil_fecha_desde2, bool Fil_fecha_hasta, int Fil_fecha_hasta_modo, DateTime vFil_fecha_hasta, DateTime vFil_fecha_hasta2, bool Fil_observaciones, string vFil_observaciones)
        {
            this.Fil_id_thab = Fil_id_thab;
            this.vFil_id_thab = vFil_id_thab;
            this.Fil_piso = Fil_piso;
            this.vFil_piso = vFil_piso;
            this.Fil_fecha_desde = Fil_fecha_desde;
            this.Fil_fecha_desde_modo = Fil_fecha_desde_modo;
            this.vFil_fecha_desde = vFil_fecha_desde;
            this.vFil_fecha_desde2 = vFil_fecha_desde2;
            this.Fil_fecha_hasta = Fil_fecha_hasta;
            this.Fil_fecha_hasta_modo = Fil_fecha_hasta_modo;
            this.vFil_fecha_hasta = vFil_fecha_hasta;
            this.vFil_fecha_hasta2 = vFil_fecha_hasta2;
            this.Fil_observaciones = Fil_observaciones;
            this.vFil_observaciones = vFil_observaciones;

        }
        #endregion

        #region Public Properties

        public bool Fil_id_thab
        {
            get { return _Fil_id_thab; }
            set { _Fil_id_thab = value; }
        }
        public int vFil_id_thab
        {
            get { return _vFil_id_thab; }
            set { _vFil_id_thab = value; }
        }


        public bool Fil_piso
        {
            get { return _Fil_piso; }
            set { _Fil_piso = value; }
        }
        public string vFil_piso
        {
            get { return _vFil_piso; }
            set { _vFil_piso = value; }
        }


        public bool Fil_fecha_desde
        {
            get { return _Fil_fecha_desde; }
            set { _Fil_fecha_desde = value; }
        }
        public int Fil_fecha_desde_modo
        {
            get { return _Fil_fecha_desde_modo; }
            set { _Fil_fecha_desde_modo = value; }
        }
        public DateTime vFil_fecha_desde
        {
            get { return _vFil_fecha_desde; }
            set { _vFil_fecha_desde = value; }
        }
        public DateTime vFil_fecha_desde2
        {
            get { return _vFil_fecha_desde2; }
            set { _vFil_fecha_desde2 = value; }
        }


        public bool Fil_fecha_hasta
        {
            get { return _Fil_fecha_hasta; }
            set { _Fil_fecha_hasta = value; }
        }
        public int Fil_fecha_hasta_modo
        {
            get { return _Fil_fecha_hasta_modo; }
            set { _Fil_fecha_hasta_modo = value; }
        }
        public DateTime vFil_fecha_hasta
        {
            get { return _vFil_fecha_hasta; }
            set { _vFil_fecha_hasta = value; }
        }
        public DateTime vFil_fecha_hasta2
        {
            get { return _vFil_fecha_hasta2; }
            set { _vFil_fecha_hasta2 = value; }
        }


        /// <summary>
        /// vFil_observaciones may be null even when Fil_observaciones is true, since nothing here
        /// ties them together.
        /// </summary>
        public bool Fil_observaciones
        {
            get { return _Fil_observaciones; }
            set { _Fil_observaciones = value; }
        }
        public string vFil_observaciones
        {
            get { return _vFil_observaciones; }
            set { _vFil_observaciones = value; }
        }


        #endregion
    }
}
