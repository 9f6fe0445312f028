/*
 * Holds an id, a description string and a flag, each behind a property that stores the value
 * unchanged.
 */
using System;

namespace Seven.Front.Objects
{
    public class Grupo
    {

		private int _id_grup;

		private string _desc_grup;

		private bool _eliminado;

		/// <summary>
		/// Leaves id_grup at 0, desc_grup null and eliminado false.
		/// </summary>
		public Grupo()
		{
		}

		public Grupo(int id_grup, string desc_grup, bool eliminado)
		{
			this.id_grup = id_grup;
			this.desc_grup = desc_grup;
			this.eliminado = eliminado;
		}

		public Int32 id_grup
		{
			get { return _id_grup; }
			set { _id_grup = value; }
		}

		public string desc_grup
		{
			get { return _desc_grup; }
			set { _desc_grup = value; }
		}

		public bool eliminado
		{
			get { return _eliminado; }
			set { _eliminado = value; }
		}
	}
}
