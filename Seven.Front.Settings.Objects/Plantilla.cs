/*
 * Stores one record of three int ids, two strings cod_plnt and desc_plnt, and the flags directo
 * and eliminado, in private fields behind public get/set properties, with no validation.
 */
namespace Seven.Front.Settings.Objects
{
    public class Plantilla
    {
        #region Variables
        /// <summary>
        /// id_plnt has the same name and int type as Contrato.id_plnt, and id_temp and id_mone
        /// match Contrato fields too, but nothing here checks that they agree.
        /// </summary>
        private int _id_plnt;
        private int _id_temp;
        private int _id_mone;
        private string _cod_plnt;
        private string _desc_plnt;
        private bool _directo;
        private bool _eliminado;
        #endregion

        #region Constructor
        public Plantilla() { }
        /// <summary>
        /// Assigns its seven arguments through the properties in declaration order; the
        /// parameterless constructor leaves ids at 0, both strings null and both flags false.
        /// </summary>
        public Plantilla(int id_plnt, int id_temp, int id_mone, string cod_plnt, string desc_plnt, bool directo, bool eliminado)
        {
            this.id_plnt = id_plnt;
            this.id_temp = id_temp;
            this.id_mone = id_mone;
            this.cod_plnt = cod_plnt;
            this.desc_plnt = desc_plnt;
            this.directo = directo;
            this.eliminado = eliminado;
        }
        #endregion

        #region Getters
        public int id_plnt { get { return _id_plnt; } set { _id_plnt = value; } }
        public int id_temp { get { return _id_temp; } set { _id_temp = value; } }
        public int id_mone { get { return _id_mone; } set { _id_mone = value; } }
        public string cod_plnt { get { return _cod_plnt; } set { _cod_plnt = value; } }
        public string desc_plnt { get { return _desc_plnt; } set { _desc_plnt = value; } }
        public bool directo { get { return _directo; } set { _directo = value; } }
        public bool eliminado { get { return _eliminado; } set { _eliminado = value; } }
        #endregion
    }
}
