/*
 * Data holder for an int key, two strings and an eliminado flag, each behind a pass-through
 * property. The four-argument constructor sets all of them through those properties.
 */
namespace Seven.Front.Settings.Objects
{
    public class Nacionalidad
    {

        private int _id_naci;
        /// <summary>
        /// C# is case-sensitive, so the property nacionalidad does not clash with the class name
        /// Nacionalidad; a member spelled exactly like the class would not compile.
        /// </summary>
        private string _nacionalidad;
        private string _desc_nac;
        private bool _eliminado;

        public Nacionalidad()
        { }
        
        public Nacionalidad( int id_naci, string nacionalidad, string desc_nac, bool eliminado)
        {
             this.id_naci=id_naci;
             this.nacionalidad=nacionalidad;
             this.desc_nac=desc_nac;
             this.eliminado=eliminado;
        }

        public int id_naci 
        {
            get { return _id_naci; }
            set { _id_naci = value; } 
        }

        public string nacionalidad 
        {
            get { return _nacionalidad; }
            set { _nacionalidad = value; } 
        }

        public string desc_nac 
        {
            get { return _desc_nac; }
            set { _desc_nac = value; } 
        }

        public bool eliminado 
        {
            get { return _eliminado; }
            set { _eliminado = value; } 
        }

    }
}
