/*
 * Builds the DataTables that fill the application's combo boxes, one static method per list:
 * flights, nationalities, rooms and their types, uses, ranges and features, billable services and
 * their prices, collection types, prepaid links, companies, markets, availability groups, external
 * folios and floors. Queries with no input are passed as SQL strings to GetInfo. Those that take a
 * currency or combo id build a SqlCommand with a typed Int parameter and run it through
 * FoliosBD.Consulta. Each method wraps its call in a catch that rethrows unchanged, so exceptions
 * reach the caller as they were raised. GetDynamicCombobox chains two queries: it reads stored SQL
 * text first and then runs that text through GetInfo.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Seven.Front.Settings.Globals;
using Seven.Front.Objects;

namespace Seven.Front.Data
{
    public partial class Access
    {
        // Las listas de los combos: las variantes simples muestran las filas vivas (eliminado = 0),
        // las ...All también las eliminadas, y las ...Reverse las mismas filas en orden descendente
        // (el combo "hasta" de un rango, cb...Rev, al lado del "desde").

        #region Vuelos
        public static DataTable GetVuelosEntradaCombo(Identidad iden)
        {
            try
            {
                // Keeps only rows whose llegada flag is 1; GetVuelosSalidaCombo takes the rows
                // with 0, so a flight whose flag is NULL appears in neither list.
                return GetInfo("SELECT * FROM HOTEVUEL WHERE eliminado = 0 AND llegada = 1 ORDER BY vuelo", iden);
            }
            catch
            {
                // The bare throw rethrows the same exception object with its original stack trace,
                // so the try/catch changes nothing the caller sees; every method below repeats
                // this pattern.
                throw;
            }
        }

        public static DataTable GetVuelosSalidaCombo(Identidad iden)
        {
            try
            {
                return GetInfo("SELECT * FROM HOTEVUEL WHERE eliminado = 0 AND llegada = 0 ORDER BY vuelo", iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Comboboxes de ManHab
        public static DataTable GetNacionalidadesCombo(Identidad iden)
        {
            try
            {
                // Deleted nationalities are left out, so a record that still points to one will
                // find no matching entry in this list.
                return GetInfo("SELECT * FROM HOTENACI WHERE eliminado = 0 ORDER BY nacionalidad", iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetHabitacionesCombo(Identidad iden)
        {
            try
            {
                // This WHERE clause must stay the same as in GetHabitacionesComboReverse so that
                // the from and to combos of a room range offer the same rooms.
                return GetInfo("SELECT * FROM HOTEHABI WHERE eliminado = 0 ORDER BY habitacion", iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetHabitacionesComboReverse(Identidad iden)
        {
            try
            {
                return GetInfo("SELECT * FROM HOTEHABI WHERE eliminado = 0 ORDER BY habitacion DESC", iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetHabitacionesComboAll(Identidad iden)
        {
            try
            {
                // Without the eliminado filter, deleted rooms are listed and can be selected
                // alongside live ones, in the same habitacion order.
                return GetInfo("SELECT * FROM HOTEHABI ORDER BY habitacion", iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetHabitacionesComboReverseAll(Identidad iden)
        {
            try
            {
                // Same rows as GetHabitacionesComboAll in descending order, so the to combo of a
                // range over all rooms starts at the highest room.
                return GetInfo("SELECT * FROM HOTEHABI ORDER BY habitacion DESC", iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetTipoHabitacionesCombo(Identidad iden)
        {
            try
            {
                // orden_visual sets the order and tipo_hab only breaks ties: two types that both
                // have orden_visual 1 are listed by tipo_hab, ahead of any type with orden_visual
                // 2.
                return GetInfo("SELECT * FROM HOTETHAB WHERE eliminado = 0 ORDER BY orden_visual, tipo_hab", iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetTipoHabitacionesComboAll(Identidad iden)
        {
            try
            {
                // Same two-key order as the live list, so a deleted type keeps its place among the
                // live ones rather than being sent to the end.
                return GetInfo("SELECT * FROM HOTETHAB ORDER BY orden_visual, tipo_hab", iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetUsoHabitacionesCombo(Identidad iden)
        {
            try
            {
                return GetInfo("SELECT * FROM HOTEUHAB WHERE eliminado = 0 ORDER BY uso_hab", iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetUsoHabitacionesComboAll(Identidad iden)
        {
            try
            {
                return GetInfo("SELECT * FROM HOTEUHAB ORDER BY uso_hab", iden);
            }
            catch
            {
                throw;
            }
        }

        // Grupos de las reservas y roomings
        public static DataTable GetGruposCombo(Identidad iden)
        {
            try
            {
                // Groups are sorted by their description, not by a code.
                return GetInfo("SELECT * FROM HOTEGRUP WHERE eliminado = 0 ORDER BY desc_grup", iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetRangoHabiCombo(Identidad iden)
        {
            try
            {
                // Ranges are sorted by codigo_rango.
                return GetInfo("SELECT * FROM HOTERANG WHERE eliminado = 0 ORDER BY codigo_rango", iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetCaracteristicasCombo(Identidad iden)
        {
            try
            {
                return GetInfo("SELECT * FROM HOTECAHA WHERE eliminado = 0 ORDER BY desc_c_hab", iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Comboboxes de TarMan
        public static DataTable GetServFactCombo(Identidad iden)
        {
            try
            {
                // Services are listed by their code, cod_con0. The Reverse variant uses the same
                // filter in descending order for the to side of a code range.
                return GetInfo("SELECT * FROM HOTECON0 WHERE eliminado = 0 ORDER BY cod_con0", iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetServFactComboReverse(Identidad iden)
        {
            try
            {
                return GetInfo("SELECT * FROM HOTECON0 WHERE eliminado = 0 ORDER BY cod_con0 DESC", iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetServFactComboAll(Identidad iden)
        {
            try
            {
                return GetInfo("SELECT * FROM HOTECON0 ORDER BY cod_con0", iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetServFactComboReverseAll(Identidad iden)
        {
            try
            {
                return GetInfo("SELECT * FROM HOTECON0 ORDER BY cod_con0 DESC", iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The live services that have a live price in currency id_mone: one row per price
        /// (id_pre0), with the service's "code - description" and the price.
        /// </summary>
        public static DataTable GetServFactXMonedaCombo(int id_mone, Identidad iden)
        {
            try
            {
                // The INNER JOIN drops prices whose service row is missing, and both the price and
                // the service must be live. A service with two live prices in the same currency
                // shows twice. CONCAT trims trailing spaces from each part: code 'AB  ' and
                // description 'Desayuno ' give 'AB - Desayuno'.
                SqlCommand cmd = new SqlCommand("SELECT p.id_pre0, p.id_con0, p.id_mone, p.precio, c.cod_con0, c.desc_con0, " +
                                                "       CONCAT(RTRIM(c.cod_con0), ' - ', RTRIM(c.desc_con0)) AS descripcion " +
                                                "FROM HOTEPRE0 p INNER JOIN HOTECON0 c ON c.id_con0 = p.id_con0 " +
                                                "WHERE p.id_mone = @id_mone AND p.eliminado = 0 AND c.eliminado = 0 " +
                                                "ORDER BY c.cod_con0");
                // The currency id goes in as a typed Int parameter instead of being pasted into
                // the SQL text.
                cmd.Parameters.Add("@id_mone", SqlDbType.Int).Value = id_mone;
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Live collection types. Modo 1 keeps those of currency id_mone; any other Modo lists
        /// every currency's.
        /// </summary>
        public static DataTable GetTipoCobrosCombo(int Modo, int id_mone, Identidad iden)
        {
            try
            {
                // The base query already holds the WHERE clause, so any filter appended after it
                // has to start with AND.
                string codstr1 = "SELECT * FROM HOTETCOB WHERE eliminado = 0 ";
                string codstr2;
                switch (Modo)
                {
                    // With Modo 1 and id_mone 3 the text becomes the base query plus AND id_mone =
                    // @id_mone, and only collection types of currency 3 come back, ordered by
                    // desc_tcob.
                    case 1:
                        codstr2 = " AND id_mone = @id_mone ";
                        break;
                    // Any other Modo, including 0 or a negative value, adds no filter, and the
                    // id_mone argument has no effect on the rows returned.
                    default:
                        codstr2 = "";
                        break;
                }
                SqlCommand cmd = new SqlCommand(codstr1 + codstr2 + " ORDER BY desc_tcob");
                // The parameter is added in every mode, including those whose SQL text has no
                // @id_mone placeholder.
                cmd.Parameters.Add("@id_mone", SqlDbType.Int).Value = id_mone;
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        // Tipos de folios externos
        public static DataTable GetTipoFoliosCombo(Identidad iden)
        {
            try
            {
                // External folio types, live only, sorted by code.
                return GetInfo("SELECT * FROM HOTETIPO WHERE eliminado = 0 ORDER BY cod_tipo", iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetEnlacesPrepagosCombo(int id_mone, Identidad iden)
        {
            try
            {
                // Both filters apply, so deleted links and those in other currencies are left out.
                SqlCommand cmd = new SqlCommand("SELECT * FROM HOTEENDG WHERE eliminado = 0 AND id_mone = @id_mone ORDER BY cod_endg");
                cmd.Parameters.Add("@id_mone", SqlDbType.Int).Value = id_mone;
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetEnlacesPrepagosComboAll(Identidad iden)
        {
            try
            {
                // Ignores both currency and eliminado, so it lists every link in every currency,
                // sorted by code.
                return GetInfo("SELECT * FROM HOTEENDG ORDER BY cod_endg", iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Empresas, Mercados y Grupos de Disponibilidades
        public static DataTable GetEmpresasCombo(Identidad iden)
        {
            try
            {
                // Companies are read from HOTEAGEN and sorted by the agencia column.
                return GetInfo("SELECT * FROM HOTEAGEN WHERE eliminado = 0 ORDER BY agencia", iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetEmpresasComboAll(Identidad iden)
        {
            try
            {
                return GetInfo("SELECT * FROM HOTEAGEN ORDER BY agencia", iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetMercadosCombo(Identidad iden)
        {
            try
            {
                // Markets are sorted by description; the All variant below also lists deleted
                // ones.
                return GetInfo("SELECT * FROM HOTEMERC WHERE eliminado = 0 ORDER BY desc_merc", iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetMercadosComboAll(Identidad iden)
        {
            try
            {
                return GetInfo("SELECT * FROM HOTEMERC ORDER BY desc_merc", iden);
            }
            catch
            {
                throw;
            }
        }

        // Los grupos de disponibilidad no se eliminan: se desactivan.
        public static DataTable GetGruposDisponibilidadesCombo(Identidad iden)
        {
            try
            {
                // Filters on activo instead of eliminado, and sorts by orden_visual first with
                // desc_disp breaking ties.
                return GetInfo("SELECT * FROM HOTEDISP WHERE activo = 1 ORDER BY orden_visual, desc_disp", iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Folios Externos en Combobox
        // NoCC: sin los folios de cuenta casa (los de un tipo de folio con cuenta_casa).
        private const string FoliosExternosNoCC = "SELECT ta.* FROM HOTETARJ ta INNER JOIN HOTETIPO ti ON ti.id_tipo = ta.id_tipo WHERE ti.cuenta_casa = 0 ";

        public static DataTable GetFoliosExternosCombo(Identidad iden)
        {
            try
            {
                // This variant does not join HOTETIPO, so it keeps cuenta casa folios and also
                // folios whose id_tipo has no matching type row.
                return GetInfo("SELECT * FROM HOTETARJ WHERE eliminado = 0 ORDER BY num_tarj", iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetFoliosExternosComboReverse(Identidad iden)
        {
            try
            {
                return GetInfo("SELECT * FROM HOTETARJ WHERE eliminado = 0 ORDER BY num_tarj DESC", iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetFoliosExternosNoCCCombo(Identidad iden)
        {
            try
            {
                // FoliosExternosNoCC ends inside its WHERE clause, so each suffix must start with
                // AND or ORDER BY. Its INNER JOIN also drops folios with no matching HOTETIPO row.
                return GetInfo(FoliosExternosNoCC + " AND ta.eliminado = 0 ORDER BY ta.num_tarj", iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetFoliosExternosNoCCComboReverse(Identidad iden)
        {
            try
            {
                // Uses the same filter as GetFoliosExternosNoCCCombo, so the from and to combos of
                // a folio range offer the same folios.
                return GetInfo(FoliosExternosNoCC + " AND ta.eliminado = 0 ORDER BY ta.num_tarj DESC", iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetFoliosExternosComboAll(Identidad iden)
        {
            try
            {
                // Lists every external folio, deleted and cuenta casa ones included, in num_tarj
                // order.
                return GetInfo("SELECT * FROM HOTETARJ ORDER BY num_tarj", iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetFoliosExternosComboReverseAll(Identidad iden)
        {
            try
            {
                return GetInfo("SELECT * FROM HOTETARJ ORDER BY num_tarj DESC", iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetFoliosExternosNoCCComboAll(Identidad iden)
        {
            try
            {
                // In this All variant only the ta.eliminado filter is dropped. The cuenta_casa
                // filter still applies, and ti.eliminado is not checked, so folios of deleted
                // types are listed too.
                return GetInfo(FoliosExternosNoCC + " ORDER BY ta.num_tarj", iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetFoliosExternosNoCCComboReverseAll(Identidad iden)
        {
            try
            {
                return GetInfo(FoliosExternosNoCC + " ORDER BY ta.num_tarj DESC", iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Pisos Combo
        // Los pisos son los grupos de las habitaciones vivas que tienen uno.
        public static DataTable GetPisosCombo(Identidad iden)
        {
            try
            {
                // DISTINCT returns one row per grupo value, and grupo is the only column. Rows
                // with NULL grupo are excluded as well, because comparing NULL with <> never
                // yields true.
                return GetInfo("SELECT DISTINCT grupo FROM HOTEHABI WHERE eliminado = 0 AND grupo <> '' ORDER BY grupo", iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region DynamicComboboxes
        /// <summary>
        /// Runs the SELECT that HOTECOMB keeps for id_combo: its first column is the option's value
        /// and the others its text. An unknown id_combo gives an empty table.
        /// </summary>
        public static DataTable GetDynamicCombobox(int id_combo, Identidad iden)
        {
            try
            {
                // The first query reads only the stored SQL text for this combo id; the options
                // themselves come from the second query.
                SqlCommand cmd = new SqlCommand("SELECT consulta FROM HOTECOMB WHERE id_combo = @id_combo");
                cmd.Parameters.Add("@id_combo", SqlDbType.Int).Value = id_combo;
                DataTable def = FoliosBD.Consulta(cmd, iden);
                // With no row for id_combo, a new empty DataTable with no columns is returned and
                // no second query runs.
                if (def.Rows.Count == 0)
                    return new DataTable();
                // Only the first row returned is used if several share the id. The stored text is
                // passed to GetInfo as it is, so its columns and row order come entirely from
                // HOTECOMB.
                return GetInfo(def.Rows[0]["consulta"].ToString(), iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
