/*
 * Holds two ids, a string and a flag, each behind a property that stores the value unchanged;
 * id_fagh has the same name as the first id in FANoAlojado.
 */
using System;
namespace Seven.Front.Objects
{
    public class FANoAlojadoNombre
    {
        private int _id_fagn;

        private int _id_fagh;

        private string _nombre;

		private bool _eliminado;

		/// <summary>
		/// Leaves both ids at 0, nombre null and eliminado false.
		/// </summary>
		public FANoAlojadoNombre()
		{
		}

		public FANoAlojadoNombre(int id_fagn, int id_fagh, string nombre, bool eliminado)
		{
			this.id_fagn = id_fagn;
			this.id_fagh = id_fagh;
			this.nombre = nombre;
			this.eliminado = eliminado;
		}

		public Int32 id_fagn
		{
			get { return _id_fagn; }
			set { _id_fagn = value; }
		}

		public Int32 id_fagh
		{
			get { return _id_fagh; }
			set { _id_fagh = value; }
		}

		public string nombre
		{
			get { return _nombre; }
			set { _nombre = value; }
		}

		public bool eliminado
		{
			get { return _eliminado; }
			set { _eliminado = value; }
		}
	}
}
