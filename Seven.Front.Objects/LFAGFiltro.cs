/*
 * Holds date and id criteria as mutable properties. There are three Boolean flags, each with a
 * pair of DateTime values named vFil_x and vFil_x2, and three Boolean flags, each with one int
 * value. Values come either through the 15-parameter constructor, which passes every argument
 * through the matching property setter, or through the properties after the empty constructor. The
 * class never relates a flag to its values.
 */
using System;

// ---------------------------------------------------------------------
// Filtro para Listado de 'Habitaciones' de 'Agencia'

namespace Seven.Front.Objects
{
	/// <summary>
	/// Reference type without an Equals override: holders of one instance share its changes, and
	/// equal contents do not make two instances equal.
	/// </summary>
	public class LFAGFiltro
	{
		/// <summary>
		/// Flags start false, ids 0 and every DateTime at DateTime.MinValue until set.
		/// </summary>
		public LFAGFiltro() {}

		/// <summary>
		/// The nine date arguments come in three groups of Boolean, DateTime, DateTime. Swapping
		/// the two dates in a group, or two whole groups, compiles and stores the dates in the
		/// wrong properties.
		/// </summary>
		public LFAGFiltro(Boolean Fil_fecha_ent,
						   DateTime vFil_fecha_ent,
						   DateTime vFil_fecha_ent2,
						   Boolean Fil_fecha_sal,
						   DateTime vFil_fecha_sal,
						   DateTime vFil_fecha_sal2,
						   Boolean Fil_fecha_conf,
						   DateTime vFil_fecha_conf,
						   DateTime vFil_fecha_conf2,
						   Boolean Fil_id_cont,
						   int vFil_id_cont,
						   Boolean Fil_id_agen,
						   int vFil_id_agen,
						   Boolean Fil_id_mone,
						   int vFil_id_mone)
		{
			// this. is needed because each parameter hides the property of the same name.
			this.Fil_fecha_ent = Fil_fecha_ent;
			this.vFil_fecha_ent = vFil_fecha_ent;
            this.vFil_fecha_ent2 = vFil_fecha_ent2;
			this.Fil_fecha_sal = Fil_fecha_sal;
			this.vFil_fecha_sal = vFil_fecha_sal;
            this.vFil_fecha_sal2 = vFil_fecha_sal2;
			this.Fil_fecha_conf = Fil_fecha_conf;
			this.vFil_fecha_conf = vFil_fecha_conf;
            // There is no check that vFil_fecha_conf2 is not earlier than vFil_fecha_conf, so a
            // reversed pair is stored as given; the ent and sal pairs behave the same.
            this.vFil_fecha_conf2 = vFil_fecha_conf2;
			this.Fil_id_cont = Fil_id_cont;
			this.vFil_id_cont = vFil_id_cont;
			this.Fil_id_agen = Fil_id_agen;
			this.vFil_id_agen = vFil_id_agen;
			// Same flag-plus-int pattern as the cont and agen entries. Any int, zero or negative
			// included, is stored.
			this.Fil_id_mone = Fil_id_mone;
			this.vFil_id_mone = vFil_id_mone;
		}


		#region Variables privadas

		/// <summary>
		/// One backing field per constructor parameter, each accessed only through its property.
		/// </summary>
		private Boolean _Fil_fecha_ent;
        private DateTime _vFil_fecha_ent;
        private DateTime _vFil_fecha_ent2;
        private Boolean _Fil_fecha_sal;
        private DateTime _vFil_fecha_sal;
        private DateTime _vFil_fecha_sal2;
		private Boolean _Fil_fecha_conf;
        private DateTime _vFil_fecha_conf;
        private DateTime _vFil_fecha_conf2;      
        private Boolean _Fil_id_cont;        
        private int _vFil_id_cont;
        private Boolean _Fil_id_agen;
        private int _vFil_id_agen;
        private Boolean _Fil_id_mone;
        private int _vFil_id_mone;
		
		#endregion

		#region Propiedades

		/// <summary>
		/// The properties are plain set/get wrappers with no validation, so each can be changed on
		/// its own at any time after construction.
		/// </summary>
		public Boolean Fil_fecha_ent
        {
            set { _Fil_fecha_ent = value; }
            get { return _Fil_fecha_ent; }
		}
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
		public Boolean Fil_fecha_conf
        {
            set { _Fil_fecha_conf = value; }
            get { return _Fil_fecha_conf; }
        }
        public DateTime vFil_fecha_conf
        {
            set { _vFil_fecha_conf = value; }
            get { return _vFil_fecha_conf; }
        }
        public DateTime vFil_fecha_conf2
        {
            set { _vFil_fecha_conf2 = value; }
            get { return _vFil_fecha_conf2; }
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
        public Boolean Fil_id_agen
        {
            set { _Fil_id_agen = value; }
            get { return _Fil_id_agen; }
        }
        public int vFil_id_agen
        {
            set { _vFil_id_agen = value; }
            get { return _vFil_id_agen; }
        }
        public Boolean Fil_id_mone
        {
            set { _Fil_id_mone = value; }
            get { return _Fil_id_mone; }
		}
        /// <summary>
        /// Last value property; like the others, it holds whatever was last assigned, or 0 if
        /// nothing was.
        /// </summary>
        public int vFil_id_mone
        {
            set { _vFil_id_mone = value; }
            get { return _vFil_id_mone; }
        }       
		
		#endregion
		
	}
}
