/*
 * Holds a set of listing criteria as plain mutable properties. Most entries pair a Boolean whose
 * name starts with Fil_ with one or two values whose names start with vFil_. The saldo entry adds
 * three int settings and a float amount. Values arrive in one of two ways: the positional
 * constructor routes every argument through the matching property setter, or properties are set
 * one at a time after the empty constructor. The class never reads a flag, so a vFil_ value is
 * stored and returned unchanged whatever its Fil_ flag holds, and no range, order or consistency
 * rule is enforced.
 */
using System;

// ---------------------------------------------------------------------
// Filtro para Listado de 'Habitaciones'

namespace Seven.Front.Objects
{
	/// <summary>
	/// As a class, an instance is shared by reference, so a property changed through one holder is
	/// seen by every holder. With no Equals override, two instances holding identical values still
	/// compare unequal.
	/// </summary>
	public class LFAFiltro
	{
		/// <summary>
		/// Leaves every field at its default: Boolean flags false, ints 0, vFil_saldo 0, and the
		/// DateTime values at DateTime.MinValue. Any criterion not set afterwards reads as that
		/// default.
		/// </summary>
		public LFAFiltro() { }
		
		/// <summary>
		/// Takes all 32 values positionally, in the same order as the fields below. Many neighbours
		/// share a type, such as vFil_id_habi and vFil_id_habi2, the saldo ints, and each Boolean
		/// flag with its Boolean value. Swapping two of them still compiles and silently stores
		/// each value in the other's property.
		/// </summary>
		public LFAFiltro(Boolean Fil_id_habi,
						int vFil_id_habi,
						int vFil_id_habi2,
						Boolean Fil_fecha_ent,
						DateTime vFil_fecha_ent,
						DateTime vFil_fecha_ent2,
						Boolean Fil_fecha_sal,
						DateTime vFil_fecha_sal,
						DateTime vFil_fecha_sal2,
						Boolean Fil_id_cont,
						int vFil_id_cont,
						Boolean Fil_id_grup,
						int vFil_id_grup,
						Boolean Fil_id_vuelsal,
						int vFil_id_vuelsal,
						Boolean Fil_saldo,
                        int Fil_saldo_modo,
						int Fil_saldo_op,
                        int Fil_saldo_mone,
						float vFil_saldo,
						Boolean Fil_credito, 
						Boolean vFil_credito,
						Boolean Fil_sin_equip,
						Boolean vFil_sin_equip,
						Boolean Fil_vip,
						Boolean vFil_vip,
						Boolean Fil_reserva,
						Boolean vFil_reserva,
						Boolean Fil_rooming,
						Boolean vFil_rooming,
						Boolean Fil_adosada_a,
						int vFil_adosada_a)
		{
			// The this. prefix is required because each parameter has the same name as its
			// property and hides it. Without the prefix the line would assign the parameter to
			// itself and the property would keep its default.
			this.Fil_id_habi = Fil_id_habi;
			this.vFil_id_habi = vFil_id_habi;
            // The second bound is stored as given, with no check against vFil_id_habi: passing 10
            // and then 5 keeps 10 and 5, not a reordered pair.
            this.vFil_id_habi2 = vFil_id_habi2;
			this.Fil_fecha_ent = Fil_fecha_ent;
			this.vFil_fecha_ent = vFil_fecha_ent;
            this.vFil_fecha_ent2 = vFil_fecha_ent2;
			this.Fil_fecha_sal = Fil_fecha_sal;
			this.vFil_fecha_sal = vFil_fecha_sal;
            this.vFil_fecha_sal2 = vFil_fecha_sal2;
			this.Fil_id_cont = Fil_id_cont;
			this.vFil_id_cont = vFil_id_cont;
			this.Fil_id_grup = Fil_id_grup;
			this.vFil_id_grup = vFil_id_grup;
			this.Fil_id_vuelsal = Fil_id_vuelsal;
			this.vFil_id_vuelsal = vFil_id_vuelsal;
			this.Fil_saldo = Fil_saldo;
            // Fil_saldo_modo, Fil_saldo_op and Fil_saldo_mone are plain ints despite the Fil_
            // prefix, so any int, negative included, is accepted and stored.
            this.Fil_saldo_modo = Fil_saldo_modo;
            this.Fil_saldo_op = Fil_saldo_op;
            this.Fil_saldo_mone = Fil_saldo_mone;
			// The amount is a float with about seven significant digits, so 16777217 is stored as
			// 16777216 and 0.1 is held only approximately.
			this.vFil_saldo = vFil_saldo;
			this.Fil_credito = Fil_credito;
			this.vFil_credito = vFil_credito;
			this.Fil_sin_equip = Fil_sin_equip;
			this.vFil_sin_equip = vFil_sin_equip;
			this.Fil_vip = Fil_vip;
			this.vFil_vip = vFil_vip;
			this.Fil_reserva = Fil_reserva;
			this.vFil_reserva = vFil_reserva;
			this.Fil_rooming = Fil_rooming;
			this.vFil_rooming = vFil_rooming;
            // Nothing before this validates, so the object ends up holding exactly the 32
            // arguments, including DateTime.MinValue or zero ids if those were passed.
            this.Fil_adosada_a = Fil_adosada_a;
            this.vFil_adosada_a = vFil_adosada_a;
        }

        #region Variables privadas

        /// <summary>
        /// Backing fields, one per constructor parameter; each is touched only by its own property
        /// below.
        /// </summary>
        private Boolean _Fil_id_habi;
        private int _vFil_id_habi;
        private int _vFil_id_habi2;
        private Boolean _Fil_fecha_ent;
        private DateTime _vFil_fecha_ent;
        private DateTime _vFil_fecha_ent2;
        private Boolean _Fil_fecha_sal;
        private DateTime _vFil_fecha_sal;
        private DateTime _vFil_fecha_sal2;
        private Boolean _Fil_id_cont;
        private int _vFil_id_cont;
        private Boolean _Fil_id_grup;
        private int _vFil_id_grup;
        private Boolean _Fil_id_vuelsal;
        private int _vFil_id_vuelsal;
        private Boolean _Fil_saldo;
        private int _Fil_saldo_modo;
        private int _Fil_saldo_op;
        private int _Fil_saldo_mone;
        /// <summary>
        /// Single-precision backing store for the saldo amount; see the rounding note in the
        /// constructor.
        /// </summary>
        private float _vFil_saldo;
        private Boolean _Fil_credito;
        private Boolean _vFil_credito;
        private Boolean _Fil_sin_equip;
        private Boolean _vFil_sin_equip;
        private Boolean _Fil_vip;
        private Boolean _vFil_vip;
        private Boolean _Fil_reserva;
        private Boolean _vFil_reserva;
        private Boolean _Fil_rooming;
        private Boolean _vFil_rooming;
        private Boolean _Fil_adosada_a;
        private int _vFil_adosada_a;

        #endregion

        #region Propiedades

        /// <summary>
        /// Every property is a plain set/get over its own backing field, with no checks or side
        /// effects, so setting one never changes another.
        /// </summary>
        public Boolean Fil_id_habi
        {
            set { _Fil_id_habi = value; }
            get { return _Fil_id_habi; }
        }
        public int vFil_id_habi
        {
            set { _vFil_id_habi = value; }
            get { return _vFil_id_habi; }
        }
        public int vFil_id_habi2
        {
            set { _vFil_id_habi2 = value; }
            get { return _vFil_id_habi2; }
        }
        public Boolean Fil_fecha_ent
        {
            set { _Fil_fecha_ent = value; }
            get { return _Fil_fecha_ent; }
        }
        /// <summary>
        /// The full DateTime is kept, including the time of day and Kind; nothing truncates it to a
        /// date or converts time zones.
        /// </summary>
        public DateTime vFil_fecha_ent
        {
            set { _vFil_fecha_ent = value; }
            get { return _vFil_fecha_ent; }
        }
        public DateTime vFil_fecha_ent2
        {
            set { _vFil_fecha_ent2 = value; }
            get { return _vFil_fecha_ent2; }
        }
        public Boolean Fil_fecha_sal
        {
            set { _Fil_fecha_sal = value; }
            get { return _Fil_fecha_sal; }
        }
        public DateTime vFil_fecha_sal
        {
            set { _vFil_fecha_sal = value; }
            get { return _vFil_fecha_sal; }
        }
        public DateTime vFil_fecha_sal2
        {
            set { _vFil_fecha_sal2 = value; }
            get { return _vFil_fecha_sal2; }
        }          
        public Boolean Fil_id_cont
        {
            set { _Fil_id_cont = value; }
            get { return _Fil_id_cont; }
        }
        public int vFil_id_cont
        {
            set { _vFil_id_cont = value; }
            get { return _vFil_id_cont; }
        }
        public Boolean Fil_id_grup
        {
            set { _Fil_id_grup = value; }
            get { return _Fil_id_grup; }
        }
        public int vFil_id_grup
        {
            set { _vFil_id_grup = value; }
            get { return _vFil_id_grup; }
        }
        public Boolean Fil_id_vuelsal
        {
            set { _Fil_id_vuelsal = value; }
            get { return _Fil_id_vuelsal; }
        }
        public int vFil_id_vuelsal
        {
            set { _vFil_id_vuelsal = value; }
            get { return _vFil_id_vuelsal; }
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
        public float vFil_saldo
        {
            set { _vFil_saldo = value; }
            get { return _vFil_saldo; }
        }
        public Boolean Fil_credito
        {
            set { _Fil_credito = value; }
            get { return _Fil_credito; }
        }
        /// <summary>
        /// Boolean value paired with the Boolean Fil_credito. The two are independent, so all four
        /// true/false combinations can be stored; the same holds for the sin_equip, vip, reserva
        /// and rooming pairs.
        /// </summary>
        public Boolean vFil_credito
        {
            set { _vFil_credito = value; }
            get { return _vFil_credito; }
        }
        public Boolean Fil_sin_equip
        {
            set { _Fil_sin_equip = value; }
            get { return _Fil_sin_equip; }
        }
        public Boolean vFil_sin_equip
        {
            set { _vFil_sin_equip = value; }
            get { return _vFil_sin_equip; }
        }       
        public Boolean Fil_vip
        {
            set { _Fil_vip = value; }
            get { return _Fil_vip; }
        }
        public Boolean vFil_vip
        {
            set { _vFil_vip = value; }
            get { return _vFil_vip; }
        }
        public Boolean Fil_reserva
        {
            set { _Fil_reserva = value; }
            get { return _Fil_reserva; }
        }
        public Boolean vFil_reserva
        {
            set { _vFil_reserva = value; }
            get { return _vFil_reserva; }
        }
        public Boolean Fil_rooming
        {
            set { _Fil_rooming = value; }
            get { return _Fil_rooming; }
        }
        public Boolean vFil_rooming
        {
            set { _vFil_rooming = value; }
            get { return _vFil_rooming; }
        }   
        public Boolean Fil_adosada_a
        {
            set { _Fil_adosada_a = value; }
            get { return _Fil_adosada_a; }
        }
        /// <summary>
        /// Int value paired with Fil_adosada_a, stored unchecked like the id values above.
        /// </summary>
        public int vFil_adosada_a
        {
            set { _vFil_adosada_a = value; }
            get { return _vFil_adosada_a; }
        }

        #endregion
	}
}
