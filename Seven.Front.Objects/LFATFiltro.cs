/*
 * Holds card, date, type and saldo criteria as mutable properties. A Boolean Fil_ flag leads each
 * group, followed by its values: two ints for the tarj range, two DateTime values for venc, an int
 * mode and an int value for tipo, and three ints plus a float amount for saldo. The constructor
 * routes its 14 arguments through the property setters, and the empty constructor leaves
 * everything at defaults for later assignment. Nothing in the class ties a value to its flag or
 * checks any range.
 */
using System;

// ---------------------------------------------------------------------
// Filtro para Listado del 'Anticipo y Tarjeta' de 'Habitacion'

namespace Seven.Front.Objects
{
    /// <summary>
    /// Instances are shared by reference and compared by reference, as there is no Equals override.
    /// </summary>
    public class LFATFiltro
    {
        /// <summary>
        /// Every flag starts false, the ints and vFil_saldo at 0, and both DateTime values at
        /// DateTime.MinValue.
        /// </summary>
        public LFATFiltro() { }
        
		#region Constructor

        /// <summary>
        /// The 14 parameters must be passed in field order. Fil_id_tipo_modo and vFil_id_tipo are
        /// adjacent ints, as are the tarj bounds and the saldo settings, so a swap compiles
        /// unnoticed.
        /// </summary>
        public LFATFiltro( Boolean Fil_id_tarj,
						    int vFil_id_tarj,
						    int vFil_id_tarj2,
						    Boolean Fil_fecha_venc,
						    DateTime vFil_fecha_venc,
						    DateTime vFil_fecha_venc2,
                            Boolean Fil_id_tipo,
                            int Fil_id_tipo_modo,
                            int vFil_id_tipo,
						    Boolean Fil_saldo,
                            int Fil_saldo_modo,
						    int Fil_saldo_op,
                            int Fil_saldo_mone,
						    float vFil_saldo
						 )
        {
			// The this. prefix targets the property, which the same-named parameter would
			// otherwise hide.
			this.Fil_id_tarj =	Fil_id_tarj;
			this.vFil_id_tarj = vFil_id_tarj;
			// The upper tarj value is not compared with vFil_id_tarj; reversed bounds are kept as
			// passed.
			this.vFil_id_tarj2 = vFil_id_tarj2;
			this.Fil_fecha_venc = Fil_fecha_venc;
			this.vFil_fecha_venc = vFil_fecha_venc;
            this.vFil_fecha_venc2 = vFil_fecha_venc2;
			this.Fil_id_tipo = Fil_id_tipo;
            // An int setting despite the Fil_ prefix; any int is accepted.
            this.Fil_id_tipo_modo = Fil_id_tipo_modo;
			this.vFil_id_tipo = vFil_id_tipo;
			this.Fil_saldo = Fil_saldo;
            this.Fil_saldo_modo = Fil_saldo_modo;
            this.Fil_saldo_op = Fil_saldo_op;
            this.Fil_saldo_mone = Fil_saldo_mone;
			// Stored as a float, so large or fractional amounts are rounded, for example 16777217
			// becomes 16777216.
			this.vFil_saldo = vFil_saldo;
        }

        #endregion

        #region Variables privadas

        /// <summary>
        /// Backing fields in the same order as the constructor parameters.
        /// </summary>
        private Boolean _Fil_id_tarj;
        private int _vFil_id_tarj;
        private int _vFil_id_tarj2;
        private Boolean _Fil_fecha_venc;
        private DateTime _vFil_fecha_venc;
        private DateTime _vFil_fecha_venc2;
        private Boolean _Fil_id_tipo;
        private int _Fil_id_tipo_modo;
        private int _vFil_id_tipo;
        private Boolean _Fil_saldo;
        private int _Fil_saldo_modo;
        private int _Fil_saldo_op;
        private int _Fil_saldo_mone;
        private float _vFil_saldo;

        #endregion

        #region Propiedades

        public Boolean Fil_id_tarj
        {
            set { _Fil_id_tarj = value; }
            get { return _Fil_id_tarj; }
        }
        public int vFil_id_tarj
        {
            set { _vFil_id_tarj = value; }
            get { return _vFil_id_tarj; }
        }
        public int vFil_id_tarj2
        {
            set { _vFil_id_tarj2 = value; }
            get { return _vFil_id_tarj2; }
        }
        public Boolean Fil_fecha_venc
        {
            set { _Fil_fecha_venc = value; }
            get { return _Fil_fecha_venc; }
        }
        public DateTime vFil_fecha_venc
        {
            set { _vFil_fecha_venc = value; }
            get { return _vFil_fecha_venc; }
        }
        public DateTime vFil_fecha_venc2
        {
            set { _vFil_fecha_venc2 = value; }
            get { return _vFil_fecha_venc2; }
        }
        public Boolean Fil_id_tipo
        {
            set { _Fil_id_tipo = value; }
            get { return _Fil_id_tipo; }
        }
        /// <summary>
        /// Plain property with no range check; the stored int is returned unchanged.
        /// </summary>
        public int Fil_id_tipo_modo
        {
            set { _Fil_id_tipo_modo = value; }
            get { return _Fil_id_tipo_modo; }
        }
        public int vFil_id_tipo
        {
            set { _vFil_id_tipo = value; }
            get { return _vFil_id_tipo; }
        }
        public Boolean Fil_saldo
        {
            set { _Fil_saldo = value; }
            get { return _Fil_saldo; }
        }
        public int Fil_saldo_modo
        {
            set { _Fil_saldo_modo = value; }
            get { return _Fil_saldo_modo; }
        }
        public int Fil_saldo_op
        {
            set { _Fil_saldo_op = value; }
            get { return _Fil_saldo_op; }
        }
        public int Fil_saldo_mone
        {
            set { _Fil_saldo_mone = value; }
            get { return _Fil_saldo_mone; }
        }
        /// <summary>
        /// Returns the float exactly as stored, including any rounding that happened at assignment.
        /// </summary>
        public float vFil_saldo
        {
            set { _vFil_saldo = value; }
            get { return _vFil_saldo; }
        }
        
        #endregion
    }
}
