/*
 * Holds one record of an int, a string and three bool flags behind get/set properties that store
 * values unchanged. The parameterless constructor leaves the string null and every other field at
 * 0 or false. The five-argument constructor assigns each field through its setter without checking
 * it.
 */
namespace Seven.Front.Settings.Objects
{	
	public class Empresa
	{
		private int _id_agen;
		private string _agencia;
		private bool _directo;
		private bool _comparte_cupos;
		private bool _eliminado;


		public Empresa() {}
		/// <summary>
		/// The three bools follow each other positionally, so passing them in a different order
		/// compiles and silently swaps directo, comparte_cupos and eliminado.
		/// </summary>
		public Empresa(int id_agen, string  agencia, bool directo, bool comparte_cupos, bool eliminado)
		{
			this.id_agen = id_agen;
			this.agencia = agencia;
			this.directo = directo;
			this.comparte_cupos = comparte_cupos;
			this.eliminado = eliminado;
		}
		
		
		//Propiedades
        public int id_agen
        {
            get
            {
                return _id_agen;
            }
            set
            {
                _id_agen = value;
            }
        }
        public string agencia
        {
            get
            {
                return _agencia;
            }
            set
            {
                _agencia = value;
            }
        }
        public bool directo
        {
            get
            {
                return _directo;
            }
            set
            {
                _directo = value;
            }
        }
        public bool comparte_cupos
        {
            get
            {
                return _comparte_cupos;
            }
            set
            {
                _comparte_cupos = value;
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
