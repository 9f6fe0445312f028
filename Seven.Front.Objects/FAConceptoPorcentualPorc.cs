/*
 * Holds two ids, two dates, a single-precision value and a flag, each behind a property that
 * stores exactly what it is given.
 */
using System;
namespace Seven.Front.Objects
{
    public class FAConceptoPorcentualPorc
    {
        private int _id_fasp;

        private int _id_facs;

        private DateTime _fecha_1;

        private DateTime _fecha_2;

        private Single _porciento;

		private bool _eliminado;

		/// <summary>
		/// Leaves the ids and porciento at 0, both dates at DateTime.MinValue and eliminado false.
		/// </summary>
		public FAConceptoPorcentualPorc()
		{
		}

		public FAConceptoPorcentualPorc(int id_fasp, int id_facs, DateTime fecha_1, DateTime fecha_2, Single porciento, bool eliminado)
		{
			this.id_fasp = id_fasp;
			this.id_facs = id_facs;
			this.fecha_1 = fecha_1;
			this.fecha_2 = fecha_2;
			this.porciento = porciento;
			this.eliminado = eliminado;
		}

		public Int32 id_fasp
		{
			get { return _id_fasp; }
			set { _id_fasp = value; }
		}

		public Int32 id_facs
		{
			get { return _id_facs; }
			set { _id_facs = value; }
		}

		public DateTime fecha_1
		{
			get { return _fecha_1; }
			set { _fecha_1 = value; }
		}

		public DateTime fecha_2
		{
			get { return _fecha_2; }
			set { _fecha_2 = value; }
		}

		/// <summary>
		/// Single keeps about seven significant digits, so a value such as 0.1 is stored only
		/// approximately, while 12.5 is exact.
		/// </summary>
		public Single porciento
		{
			get { return _porciento; }
			set { _porciento = value; }
		}

		public bool eliminado
		{
			get { return _eliminado; }
			set { _eliminado = value; }
		}
	}
}
