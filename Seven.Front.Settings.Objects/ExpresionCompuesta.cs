/*
 * Holds one record of six fields: an int and a string named like those in Expresion (id_expre,
 * nombre_expr), then operador and two id_referx ints, and a bool. The properties only store and
 * return values. Nothing here checks operador against a set of values or follows the two id_referx
 * fields to other records.
 */
namespace Seven.Front.Settings.Objects
{	
	public class ExpresionCompuesta
	{
		private int _id_expre;
		private string _nombre_expr;
		private int _operador;
		private int _id_referx;
		private int _id_referx2;
		private bool _eliminado;


		public ExpresionCompuesta() {}
		/// <summary>
		/// operador, id_referx and id_referx2 are three consecutive int parameters, so swapping any
		/// two compiles silently and stores them under the wrong names.
		/// </summary>
		public ExpresionCompuesta(int id_expre, string nombre_expr, int operador, int id_referx, int id_referx2, bool eliminado)
		{
			this.id_expre = id_expre;
			this.nombre_expr = nombre_expr;
			this.operador = operador;
			this.id_referx = id_referx;
			this.id_referx2 = id_referx2;
			this.eliminado = eliminado;
		}
		
		
		//Propiedades
        public int id_expre
        {
            get
            {
                return _id_expre;
            }
            set
            {
                _id_expre = value;
            }
        }
        public string nombre_expr
        {
            get
            {
                return _nombre_expr;
            }
            set
            {
                _nombre_expr = value;
            }
        }
        public int operador
        {
            get
            {
                return _operador;
            }
            set
            {
                _operador = value;
            }
        }
        public int id_referx
        {
            get
            {
                return _id_referx;
            }
            set
            {
                _id_referx = value;
            }
        }
        public int id_referx2
        {
            get
            {
                return _id_referx2;
            }
            set
            {
                _id_referx2 = value;
            }
        }
        public bool eliminado
        {
            get
            {
                return _eliminado;
            }
            set
            {
                _eliminado = value;
            }
        }

    }
}
