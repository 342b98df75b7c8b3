using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Exp2ZALDAZO
{
    public class DataInterface
    {
        public static string AppRegistryPath = @"SOFTWARE\FENVEREN\Exp2ZALDAZO";
        public static string AppId = "Exp2ZALDAZO";
        public static string KhParametrTable = "kh_Parametr";
        /// <summary>Liczby w plikach eksportu mają przecinek dziesiętny.</summary>
        public static NumberFormatInfo FormatLiczb = new NumberFormatInfo { NumberDecimalSeparator = "," };

       	public static bool AutentykacjaMieszana = false;
		public static string Baza = "";
		public static string Password = "";
		public static string User = "";
		public static string Server = "";

        #region premilinaria
        /// <summary>
        /// A_fields must have at least as many names as the reader has columns, or indexing throws.
        /// Column types are copied from the reader on the first row only, so an empty result leaves
        /// every column as string. A_parameters fill the SQL's ? markers in order.
        /// </summary>
        public static DataView GetDataView(System.Data.OleDb.OleDbConnection A_Connection
                                    , string A_strSQL
                                    , string[] A_fields
                                    , params object[] A_parameters)
        {
            DataView view = new DataView();
            using (OleDbCommand cmd = new OleDbCommand())
            {
                OleDbDataReader dataReader = null;
                Object[] aTblFieldValues = null;

                cmd.Connection = A_Connection;
                cmd.CommandText = A_strSQL;
                foreach (object parameter in A_parameters)
                    cmd.Parameters.AddWithValue("?", parameter);
                dataReader = cmd.ExecuteReader();
                aTblFieldValues = new Object[dataReader.FieldCount];
                    
                view.Table = new DataTable("tabela");
        
                for (int iII = 0; iII < dataReader.FieldCount; iII++)
                    view.Table.Columns.Add(new DataColumn(A_fields[iII]));
        
                view.Table.BeginLoadData();
                while (dataReader.Read()) 
                {                
                    if (view.Table.Rows.Count == 0)
                    {
                        for (int iII = 0; iII < view.Table.Columns.Count; iII++)
                            if (iII != 1)   //roznica kolumna - w transakcji zadany _bruttoNetto_ jako obliczeniowa !!!
                                view.Table.Columns[iII].DataType = dataReader.GetFieldType(iII);
                    }
	                    
                    dataReader.GetValues(aTblFieldValues);            
                    // Rows.Add copies the values, so the same buffer array can be reused for every
                    // row.
                    view.Table.Rows.Add(aTblFieldValues);
                }	//while (dataReader.Read())
                view.Table.EndLoadData();
                dataReader.Close();
            } 
            return view;
        }

        /// <summary>
        /// Reads what frmParametry saved for an export: the folder in the registry value
        /// A_strFolderValue and the columns A_fields of the settings record. When either has not
        /// been saved yet, a message asks for them and null is returned.
        /// </summary>
        public static DataRow GetParametry(IWin32Window A_Owner, OleDbConnection A_Connection
                                    , string A_strFolderValue, string[] A_fields, out string A_strFolder)
        {
            RegistryKey appKey = Registry.CurrentUser.OpenSubKey(AppRegistryPath + "\\" + "Parametry");
            A_strFolder = (appKey == null) ? "" : appKey.GetValue(A_strFolderValue, "").ToString();
            DataView view = GetDataView(A_Connection, "SELECT " + string.Join(", ", A_fields)
                                + " FROM adr__Ewid WHERE (adr_Symbol = ?)", A_fields, AppId);
            if ((A_strFolder.Length == 0) || (view.Count == 0))
            {
                MessageBox.Show(A_Owner, "Najpierw ustaw parametry eksportu (przycisk \"Parametry\").",
                                "Brak parametrów", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
            return view[0].Row;
        }

        /// <summary>
        /// Writes the export file anew in A_strFolder, in the Polish Windows code page that the shop
        /// program reads (no byte order mark), and returns its path.
        /// </summary>
        public static string ZapiszPlik(string A_strFolder, string A_strFile, List<string> A_lines)
        {
            string strPath = Path.Combine(A_strFolder, A_strFile);
            File.WriteAllLines(strPath, A_lines.ToArray(), Encoding.GetEncoding(1250));
            return strPath;
        }

        /// <summary>
        /// Szyfruje lancuch o dowolnej dlugosci za pomoca algorytmu MD5
        /// </summary>
        /// <returns>Zaszyfrowany znakowy odpowiednik HASHa MD5</returns>
        public static string MD5(string A_strText)
        {
            MD5CryptoServiceProvider md5forstring = null;
            StringBuilder sBuilder = null;
            byte[] hashText = null;
            string Result = "";

            try
            {
                md5forstring = new MD5CryptoServiceProvider();
                hashText = System.Text.Encoding.UTF8.GetBytes(A_strText);
                hashText = md5forstring.ComputeHash(hashText);

                // Create a new Stringbuilder to collect the bytes
                // and create a string.
                sBuilder = new StringBuilder();

                // Loop through each byte of the hashed data 
                // and format each one as a hexadecimal string.
                foreach (byte cT in hashText)
                {
                    // "x2" already gives lowercase with a leading zero, e.g. byte 10 becomes "0a".
                    sBuilder.Append(cT.ToString("x2").ToLower());
                }

                Result = sBuilder.ToString();
            }
            catch (Exception)
            {
                Result = "";
            }

            return (Result);
        }

        #endregion
    }
}
