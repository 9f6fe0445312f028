/*
 * Holds filter criteria as plain data: six bool-plus-value pairs. Five pairs have int values and
 * the last has a bool value. No logic links a bool to its value.
 */
namespace Seven.Front.Objects
{
    public class ESEXFiltro
    {
		#region Private variables

		private bool _Fil_id_agen;
		private int _vFil_id_agen;
		private bool _Fil_id_merc;
		private int _vFil_id_merc;
		private bool _Fil_id_cont;
		private int _vFil_id_cont;
		private bool _Fil_id_thab;
		private int _vFil_id_thab;
		private bool _Fil_id_uhab;
		private int _vFil_id_uhab;
		private bool _Fil_tipo;
		/// <summary>
		/// Unlike the other value fields, this one is a bool, so Fil_tipo and vFil_tipo are two
		/// bools side by side. With the empty constructor both are false.
		/// </summary>
		private bool _vFil_tipo;

		#endregion

		#region Constructors

		/// <summary>
		/// All bools start false and all ints 0, so an instance built this way has no bool set.
		/// </summary>
		public ESEXFiltro(){}

		/// <summary>
		/// The arguments alternate bool, int for five pairs and end with bool, bool, so swapping
		/// the final two compiles unnoticed. Each argument is assigned through its property.
		/// </summary>
		public ESEXFiltro(bool Fil_id_agen, int vFil_id_agen, bool Fil_id_merc, int vFil_id_merc, bool Fil_id_cont, int vFil_id_cont, bool Fil_id_thab, int vFil_id_thab, bool Fil_id_uhab, int vFil_id_uhab, bool Fil_tipo, bool vFil_tipo)
		{
			this.Fil_id_agen = Fil_id_agen;
			this.vFil_id_agen = vFil_id_agen;
			this.Fil_id_merc = Fil_id_merc;
			this.vFil_id_merc = vFil_id_merc;
			this.Fil_id_cont = Fil_id_cont;
			this.vFil_id_cont = vFil_id_cont;
			this.Fil_id_thab = Fil_id_thab;
			this.vFil_id_thab = vFil_id_thab;
			this.Fil_id_uhab = Fil_id_uhab;
			this.vFil_id_uhab = vFil_id_uhab;
			this.Fil_tipo = Fil_tipo;
			this.vFil_tipo = vFil_tipo;

		}
		#endregion

		#region Public Properties

		public bool Fil_id_agen
		{
			get{return _Fil_id_agen;}
			set{_Fil_id_agen = value;}
		}
		public int vFil_id_agen
		{
			get{ return _vFil_id_agen;}
			set{ _vFil_id_agen = value;}
		}


		public bool Fil_id_merc
		{
			get{return _Fil_id_merc;}
			set{_Fil_id_merc = value;}
		}
		public int vFil_id_merc
		{
			get{ return _vFil_id_merc;}
			set{ _vFil_id_merc = value;}
		}


		public bool Fil_id_cont
		{
			get{return _Fil_id_cont;}
			set{_Fil_id_cont = value;}
		}
		public int vFil_id_cont
		{
			get{ return _vFil_id_cont;}
			set{ _vFil_id_cont = value;}
		}


		public bool Fil_id_thab
		{
			get{return _Fil_id_thab;}
			set{_Fil_id_thab = value;}
		}
		public int vFil_id_thab
		{
			get{ return _vFil_id_thab;}
			set{ _vFil_id_thab = value;}
		}


		public bool Fil_id_uhab
		{
			get{return _Fil_id_uhab;}
			set{_Fil_id_uhab = value;}
		}
		public int vFil_id_uhab
		{
			get{ return _vFil_id_uhab;}
			set{ _vFil_id_uhab = value;}
		}


		public bool Fil_tipo
		{
			get{return _Fil_tipo;}
			set{_Fil_tipo = value;}
		}
		public bool vFil_tipo
		{
			get{ return _vFil_tipo;}
			set{ _vFil_tipo = value;}
		}


		#endregion
    }
}
