/*
 * Holds two ids, a pair of dates, a third id and a flag, each in a private field behind a property
 * with no logic.
 */
using System;
namespace Seven.Front.Objects
{
    public class FANoAlojado
    {
        private int _id_fagh;

        private int _id_faca;

        private DateTime _fecha_ent;

        private DateTime _fecha_sal;

        private int _id_ralo;

		private bool _eliminado;

		/// <summary>
		/// Leaves the ids at 0, fecha_ent and fecha_sal at DateTime.MinValue and eliminado false.
		/// </summary>
		public FANoAlojado()
		{
		}

		public FANoAlojado(int id_fagh, int id_faca, DateTime fecha_ent, DateTime fecha_sal, int id_ralo, bool eliminado)
		{
			this.id_fagh = id_fagh;
			this.id_faca = id_faca;
			this.fecha_ent = fecha_ent;
			this.fecha_sal = fecha_sal;
			this.id_ralo = id_ralo;
			this.eliminado = eliminado;
		}

		public Int32 id_fagh
		{
			get { return _id_fagh; }
			set { _id_fagh = value; }
		}

		public Int32 id_faca
		{
			get { return _id_faca; }
			set { _id_faca = value; }
		}

		/// <summary>
		/// fecha_ent and fecha_sal are independent; nothing here requires fecha_sal to follow
		/// fecha_ent, and their time parts are kept as given.
		/// </summary>
		public DateTime fecha_ent
		{
			get { return _fecha_ent; }
			set { _fecha_ent = value; }
		}

		public DateTime fecha_sal
		{
			get { return _fecha_sal; }
			set { _fecha_sal = value; }
		}

		public int id_ralo
		{
			get { return _id_ralo; }
			set { _id_ralo = value; }
		}

		public bool eliminado
		{
			get { return _eliminado; }
			set { _eliminado = value; }
		}
	}
}
