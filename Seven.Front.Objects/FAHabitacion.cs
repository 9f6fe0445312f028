/*
 * Holds one id, three strings, an int count and a flag behind properties that store each value
 * unchanged.
 */
using System;
namespace Seven.Front.Objects
{
    public class FAHabitacion
    {
        private int _id_face;

        private string _habitacion;

        private string _nombre;

        private int _pax;

        private string _cod_ralo;

		private bool _eliminado;

		/// <summary>
		/// Leaves the three strings null, id_face and pax at 0 and eliminado false, so code reading
		/// a string from a fresh instance must allow for null.
		/// </summary>
		public FAHabitacion()
		{
		}

		/// <summary>
		/// Strings are kept as passed, so null or empty values are accepted and nothing is trimmed.
		/// </summary>
		public FAHabitacion(int id_face, string habitacion, string nombre, int pax, string cod_ralo, bool eliminado)
		{
			this.id_face = id_face;
			this.habitacion = habitacion;
			this.nombre = nombre;
			this.pax = pax;
			this.cod_ralo = cod_ralo;
			this.eliminado = eliminado;
		}

		public Int32 id_face
		{
			get { return _id_face; }
			set { _id_face = value; }
		}

		public string habitacion
		{
			get { return _habitacion; }
			set { _habitacion = value; }
		}

		public string nombre
		{
			get { return _nombre; }
			set { _nombre = value; }
		}

		public int pax
		{
			get { return _pax; }
			set { _pax = value; }
		}

		public string cod_ralo
		{
			get { return _cod_ralo; }
			set { _cod_ralo = value; }
		}

		public bool eliminado
		{
			get { return _eliminado; }
			set { _eliminado = value; }
		}
	}
}
