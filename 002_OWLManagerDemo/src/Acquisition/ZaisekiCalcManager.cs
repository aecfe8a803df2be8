/*
 * Loads a CSV of volume-formula coefficients, keyed by prefecture, area, species and diameter
 * range, into one DataTable, and builds a fixed ten-row table of biomass factors beside it.
 * GetInstance is the entry point: it runs Initialize on first use, and after that every method
 * only reads the two shared tables. GetParentValueList, GetChildValueList and GetJyushuList return
 * distinct prefecture, area and species values, each list narrowed by the values chosen before it.
 * CalcZaiseki finds the single coefficient row whose range covers a diameter and applies one of
 * five formulas. CalcTanso turns such a volume into biomass using the species' factors and the
 * stand age.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using OWLManager.Common;
using Microsoft.VisualBasic.FileIO;

namespace OWLManager.Acquisition
{
    public class ZaisekiCalcManager
    {
        /// <summary>
        /// Created when the class is first touched; its tables stay null until GetInstance runs
        /// Initialize.
        /// </summary>
        private static ZaisekiCalcManager INSTANCE = new ZaisekiCalcManager();

        /// <summary>
        /// The CSV sits in the application's startup folder, so Initialize fails if the file is not
        /// there.
        /// </summary>
        private String FILE_PATH = Path.Combine(System.Windows.Forms.Application.StartupPath, Constants.CALC_ZAISEKI_FILE_NAME);

        /// <summary>
        /// Despite its name, this is passed to SetDelimiters, so it is the field separator for
        /// every CSV line, the header line included.
        /// </summary>
        private String HEADER_SEARCH = Constants.CALC_ZAISEKI_HEADER_SEARCH;

        /// <summary>
        /// Set by Initialize right after the CSV rows load, so a failure while reading leaves it
        /// false and the next GetInstance call rereads the file into a fresh table.
        /// </summary>
        private Boolean IsInitialized = false;

        //材積計算用定数表データ保存テーブル
        private DataTable dtAkashiaMomi;

        //バイオマス計算用係数テーブル
        private DataTable dtTodoEsomatsu;

        //列名
        //都道府県
        public string COLUMN_PREF
        {
            get
            {
                return Column_Pref;
            }
        }

        /// <summary>
        /// These column-name values must equal the CSV header texts exactly: Initialize compares
        /// each header cell with them to pick the column type, and the lookups index rows by them,
        /// so a mismatch gives a wrongly typed column or a missing-column exception.
        /// </summary>
        private readonly String Column_Pref = Constants.CALC_ZAISEKI_COLUMN_TODOUFUKEN;

        //地域
        public string COLUMN_AREA
        {
            get
            {
                return Column_Area;
            }
        }

        private readonly String Column_Area = Constants.CALC_ZAISEKI_COLUMN_CHIIKI;

        //樹種
        public String COLUMN_JYUSHU
        {
            get
            {
                return jyushu;
            }
        }

        private readonly String jyushu = Constants.CALC_ZAISEKI_COLUMN_JYUSHU;

        //直径下限
        public string COLUMN_LOWER_FOR_CHOKEI
        {
            get
            {
                return lower_for_chokei;
            }
        }

        private readonly String lower_for_chokei = Constants.CALC_ZAISEKI_COLUMN_LOWER_FOR_CHOKEI;

        //直径上限
        public string COLUMN_UPPER_FOR_CHOKEI
        {
            get
            {
                return upper_for_chokei;
            }
        }

        private readonly String upper_for_chokei = Constants.CALC_ZAISEKI_COLUMN_UPPER_FOR_CHOKEI;

        //計算式タイプ
        public String COLUMN_CALCURATE_KIND
        {
            get
            {
                return calcurate_kind;
            }
        }

        private readonly String calcurate_kind = Constants.CALC_ZAISEKI_COLUMN_CALCURATE_KIND;

        //係数a
        public String COLUMN_COEFFICIENT_A
        {
            get
            {
                return coefficient_a;
            }
        }

        private readonly String coefficient_a = Constants.CALC_ZAISEKI_COLUMN_COEFFICIENT_A;

        //係数b
        public String COLUMN_COEFFICIENT_B
        {
            get
            {
                return coefficient_b;
            }
        }

        private readonly String coefficient_b = Constants.CALC_ZAISEKI_COLUMN_COEFFICIENT_B;

        //係数c
        public String COLUMN_COEFFICIENT_C
        {
            get
            {
                return coefficient_c;
            }
        }

        private readonly String coefficient_c = Constants.CALC_ZAISEKI_COLUMN_COEFFICIENT_C;

        //係数d
        public String COLUMN_COEFFICIENT_D
        {
            get
            {
                return coefficient_d;
            }
        }

        private readonly String coefficient_d = Constants.CALC_ZAISEKI_COLUMN_COEFFICIENT_D;

        //係数e
        public String COLUMN_COEFFICIENT_E
        {
            get
            {
                return coefficient_e;
            }
        }

        private readonly String coefficient_e = Constants.CALC_ZAISEKI_COLUMN_COEFFICIENT_E;

        //係数f
        public String COLUMN_COEFFICIENT_F
        {
            get
            {
                return coefficient_f;
            }
        }

        private readonly String coefficient_f = Constants.CALC_ZAISEKI_COLUMN_COEFFICIENT_F;

        //係数g
        public String COLUMN_COEFFICIENT_G
        {
            get
            {
                return coefficient_g;
            }
        }

        private readonly String coefficient_g = Constants.CALC_ZAISEKI_COLUMN_COEFFICIENT_G;

        //係数h
        public String COLUMN_COEFFICIENT_H
        {
            get
            {
                return coefficient_h;
            }
        }

        private readonly String coefficient_h = Constants.CALC_ZAISEKI_COLUMN_COEFFICIENT_H;

        /// <summary>
        /// Returns the one shared object, loading both tables on the first call only; callers
        /// should get the manager here rather than keep a reference made before loading.
        /// </summary>
        public static ZaisekiCalcManager GetInstance()
        {
            if (!INSTANCE.IsInitialized)
            {
                INSTANCE.Initialize();
            }
            return INSTANCE;
        }

        /// <summary>
        /// Private, so INSTANCE is the only object; loading is deferred to Initialize.
        /// </summary>
        private ZaisekiCalcManager()
        {
        }

        /// <summary>
        /// Reads the CSV line by line: the first line defines the columns and their types, and each
        /// later line becomes one row. It then builds the biomass table from Constants values.
        /// </summary>
        private void Initialize()
        {
            //材積計算用定数表データ保存テーブルを作成
            this.dtAkashiaMomi = new DataTable();

            //CSVファイル読み込み処理
            TextFieldParser tf = new TextFieldParser(FILE_PATH, System.Text.Encoding.GetEncoding(Constants.DEFAULT_CHARTACTER_CODE));

            //区切り文字を指定
            tf.SetDelimiters(new string[] { HEADER_SEARCH });
            tf.TextFieldType = FieldType.Delimited;

            // An empty file leaves the table with no columns and no rows.
            if (!tf.EndOfData)
            {
                //一行目をヘッダとして取得
                String[] header = tf.ReadFields();

                //ヘッダの列名に応じた型で列を作成する
                foreach (string text in header)
                {
                    // Prefecture, area and species are text and the formula kind is an int. Every
                    // other header, including the diameter bounds and coefficients a to h, becomes
                    // a double column, so those cells must parse as numbers.
                    if ((text == this.Column_Pref) ||
                        (text == this.Column_Area) ||
                        (text == this.jyushu))
                    {
                        this.dtAkashiaMomi.Columns.Add(text, typeof(string));
                    }
                    else
                    {
                        if (text == this.calcurate_kind)
                        {
                            this.dtAkashiaMomi.Columns.Add(text, typeof(int));
                        }
                        else
                        {
                            this.dtAkashiaMomi.Columns.Add(text, typeof(double));
                        }
                    }
                }
            }

            //全行をループ
            while (!tf.EndOfData)
            {
                //行を取得する
                string[] values = tf.ReadFields();

                //空行を作成
                DataRow newRow1 = this.dtAkashiaMomi.NewRow();

                //行から列を取得してDataTableにセットする
                for (int columnCount = 0; columnCount < this.dtAkashiaMomi.Columns.Count; columnCount++)
                {
                    // Each string is converted to the column's type when assigned, so a cell that
                    // does not parse throws. A line with fewer fields than the header throws an
                    // index error, while extra fields are ignored.
                    newRow1[columnCount] = values[columnCount];
                }

                this.dtAkashiaMomi.Rows.Add(newRow1);
            }//全行をループ

            //初期化フラグを真に設定
            this.IsInitialized = true;

            //バイオマス計算用係数テーブルを作成
            this.dtTodoEsomatsu = new DataTable(Constants.BIOMASS_TABLE_NAME);
            // Column order matters because each row below is added positionally from a
            // five-element array.
            this.dtTodoEsomatsu.Columns.Add(Constants.BIOMASS_COLUMN_JYUSHU, typeof(string));
            this.dtTodoEsomatsu.Columns.Add(Constants.BIOMASS_COLUMN_BEF_YOUNG, typeof(double));
            this.dtTodoEsomatsu.Columns.Add(Constants.BIOMASS_COLUMN_BEF_OLD, typeof(double));
            this.dtTodoEsomatsu.Columns.Add(Constants.BIOMASS_COLUMN_ROOT_RATIO, typeof(double));
            this.dtTodoEsomatsu.Columns.Add(Constants.BIOMASS_COLUMN_DENSITY, typeof(double));

            //樹種ごとの係数
            string[][] biomassValues = new string[10][];
            // Each array follows the column order species, young factor, old factor, root ratio,
            // density; a DEFAULT constant fills a slot where a species has no value of its own.
            // The strings become doubles when the row is added.
            biomassValues[0] = new string[] { Constants.BIOMASS_JYUSHU_1, Constants.BIOMASS_BEF_YOUNG_1, Constants.BIOMASS_BEF_OLD_DEFAULT, Constants.BIOMASS_ROOT_RATIO_1, Constants.BIOMASS_DENSITY_1 };
            biomassValues[1] = new string[] { Constants.BIOMASS_JYUSHU_2, Constants.BIOMASS_BEF_YOUNG_2, Constants.BIOMASS_BEF_OLD_2, Constants.BIOMASS_ROOT_RATIO_DEFAULT, Constants.BIOMASS_DENSITY_2 };
            biomassValues[2] = new string[] { Constants.BIOMASS_JYUSHU_3, Constants.BIOMASS_BEF_YOUNG_3, Constants.BIOMASS_BEF_OLD_DEFAULT, Constants.BIOMASS_ROOT_RATIO_DEFAULT, Constants.BIOMASS_DENSITY_3 };
            biomassValues[3] = new string[] { Constants.BIOMASS_JYUSHU_4, Constants.BIOMASS_BEF_YOUNG_4, Constants.BIOMASS_BEF_OLD_4, Constants.BIOMASS_ROOT_RATIO_4, Constants.BIOMASS_DENSITY_4 };
            biomassValues[4] = new string[] { Constants.BIOMASS_JYUSHU_5, Constants.BIOMASS_BEF_YOUNG_5, Constants.BIOMASS_BEF_OLD_5, Constants.BIOMASS_ROOT_RATIO_5, Constants.BIOMASS_DENSITY_5 };
            biomassValues[5] = new string[] { Constants.BIOMASS_JYUSHU_6, Constants.BIOMASS_BEF_YOUNG_6, Constants.BIOMASS_BEF_OLD_6, Constants.BIOMASS_ROOT_RATIO_6, Constants.BIOMASS_DENSITY_6 };
            biomassValues[6] = new string[] { Constants.BIOMASS_JYUSHU_7, Constants.BIOMASS_BEF_DEFAULT, Constants.BIOMASS_BEF_DEFAULT, Constants.BIOMASS_ROOT_RATIO_7, Constants.BIOMASS_DENSITY_7 };
            biomassValues[7] = new string[] { Constants.BIOMASS_JYUSHU_8, Constants.BIOMASS_BEF_YOUNG_8, Constants.BIOMASS_BEF_OLD_8, Constants.BIOMASS_ROOT_RATIO_DEFAULT, Constants.BIOMASS_DENSITY_8 };
            biomassValues[8] = new string[] { Constants.BIOMASS_JYUSHU_9, Constants.BIOMASS_BEF_DEFAULT, Constants.BIOMASS_BEF_OLD_9, Constants.BIOMASS_ROOT_RATIO_DEFAULT, Constants.BIOMASS_DENSITY_9 };
            biomassValues[9] = new string[] { Constants.BIOMASS_JYUSHU_10, Constants.BIOMASS_BEF_YOUNG_10, Constants.BIOMASS_BEF_OLD_10, Constants.BIOMASS_ROOT_RATIO_DEFAULT, Constants.BIOMASS_DENSITY_10 };

            // Row order matters to CalcTanso, which uses the first species name it finds inside
            // the caller's text.
            for (int rowCount = 0; rowCount < biomassValues.Length; rowCount++)
            {
                this.dtTodoEsomatsu.Rows.Add(biomassValues[rowCount]);
            }
        }

        //都道府県リストを取得する
        public System.Collections.ArrayList GetParentValueList()
        {
            ArrayList list = new ArrayList();

            foreach (DataRow var in this.dtAkashiaMomi.Rows)
            {
                string value = (string)var[this.Column_Pref];
                // Contains is a linear scan; the list keeps the first-seen order of the CSV rows
                // and drops repeats.
                if (!list.Contains(value))
                {
                    list.Add(value);
                }
            }
            return list;
        }

        /// <summary>
        /// 指定都道府県の地域リストを取得する
        /// </summary>
        public System.Collections.ArrayList GetChildValueList(string prof)
        {
            ArrayList list = new ArrayList();

            //都道府県の検索条件
            string @params = string.Concat(this.Column_Pref, Constants.CALC_ZAISEKI_FILTER_EQUAL, prof, Constants.CALC_ZAISEKI_FILTER_END);

            // The filter is built from the Constants tokens, with prof spliced into the expression
            // text as given. The result is the distinct areas in row order, or an empty list for
            // an unknown prefecture.
            DataRow[] srctRows = dtAkashiaMomi.Select(@params);

            foreach (DataRow row in srctRows)
            {
                string value = (string)row[this.Column_Area];
                if (!list.Contains(value))
                {
                    list.Add(value);
                }
            }

            return list;
        }

        /// <summary>
        /// Follows the same pattern as GetChildValueList, but the filter requires both prefecture
        /// and area to match, giving the distinct species for that pair.
        /// </summary>
        public ArrayList GetJyushuList(string prof, string area)
        {
            ArrayList list = new ArrayList();

            //都道府県、地域の検索条件
            string input = string.Concat(new string[] {
                this.Column_Pref,
                Constants.CALC_ZAISEKI_FILTER_EQUAL,
                prof,
                Constants.CALC_ZAISEKI_FILTER_AND,
                this.Column_Area,
                Constants.CALC_ZAISEKI_FILTER_EQUAL,
                area,
                Constants.CALC_ZAISEKI_FILTER_END
            });

            DataRow[] srctRows = this.dtAkashiaMomi.Select(input);
            foreach (DataRow saitekiRow in srctRows)
            {
                string value = (string)saitekiRow[this.jyushu];
                if (!list.Contains(value))
                {
                    list.Add(value);
                }
            }

            return list;
        }

        /// <summary>
        /// Returns true only when exactly one row matches and its formula kind is handled; the
        /// volume comes back through zaiseki.
        /// </summary>
        public bool CalcZaiseki(string prof, string area, String jyushu, float chokei, float jyuko, ref double zaiseki)
        {
            //計算式タイプ
            int plusJyushuType;

            double coefficient_a;
            double coefficient_b;
            double coefficient_c;
            double coefficient_d;
            double coefficient_e;
            double coefficient_f;
            double coefficient_g;
            double coefficient_h;

            // Cleared first, so every false return leaves zaiseki at 0.
            zaiseki = 0.0;

            //都道府県、地域、樹種、直径範囲の検索条件
            string param5 = string.Concat(new object[] {
                this.Column_Pref,
                Constants.CALC_ZAISEKI_FILTER_EQUAL,
                prof,
                Constants.CALC_ZAISEKI_FILTER_AND,
                this.Column_Area,
                Constants.CALC_ZAISEKI_FILTER_EQUAL,
                area,
                Constants.CALC_ZAISEKI_FILTER_AND,
                this.jyushu,
                Constants.CALC_ZAISEKI_FILTER_EQUAL,
                jyushu,
                Constants.CALC_ZAISEKI_FILTER_AND,
                this.lower_for_chokei,
                Constants.CALC_ZAISEKI_FILTER_LOWER,
                chokei,
                Constants.CALC_ZAISEKI_FILTER_AND,
                this.upper_for_chokei,
                Constants.CALC_ZAISEKI_FILTER_UPPER,
                chokei,
                Constants.CALC_ZAISEKI_FILTER_END
            });

            // Whether the diameter bounds are inclusive depends on the FILTER_LOWER and
            // FILTER_UPPER tokens; chokei is formatted into the filter text.
            DataRow[] saitekiRows = this.dtAkashiaMomi.Select(param5);

            //該当行が1件の場合
            if (saitekiRows.Length == 1)
            {
                // No match and overlapping ranges that yield two or more rows both fail. The casts
                // rely on the int and double column types that Initialize set.
                plusJyushuType = (int)saitekiRows[0][this.calcurate_kind];

                coefficient_a = (double)saitekiRows[0][this.coefficient_a];
                coefficient_b = (double)saitekiRows[0][this.coefficient_b];
                coefficient_c = (double)saitekiRows[0][this.coefficient_c];
                coefficient_d = (double)saitekiRows[0][this.coefficient_d];
                coefficient_e = (double)saitekiRows[0][this.coefficient_e];
                coefficient_f = (double)saitekiRows[0][this.coefficient_f];
                coefficient_g = (double)saitekiRows[0][this.coefficient_g];
                coefficient_h = (double)saitekiRows[0][this.coefficient_h];
            }
            else
            {
                zaiseki = 0.0;
                return false;
            }

            //計算式タイプが1の場合
            if (plusJyushuType == Constants.CHOKUKUBUN_ONE)
            {
                // Uses k, the value GetFloat(27) returns, as the diameter divisor: a·H + b·(D/k)²
                // + c·(D/k)²·H + d. For example, with a=1, b=2, c=0, d=0.5, H=10 and D/k=0.3, the
                // result is 10 + 0.18 + 0.5 = 10.68. It is rounded to float precision before being
                // stored.
                zaiseki = (float)(coefficient_a * jyuko + coefficient_b * (chokei / ResourceTables.GetFloat(27)) * (chokei / ResourceTables.GetFloat(27))
                    + coefficient_c * (chokei / ResourceTables.GetFloat(27)) * (chokei / ResourceTables.GetFloat(27)) * jyuko + coefficient_d);
                return true;
            }

            //計算式タイプが2の場合
            if (plusJyushuType == Constants.CHOKUKUBUN_TWO)
            {
                // Raises GetDouble(3) to a + b·log10(D²·H). With D=20 and H=10, D²·H=4000 and
                // log10 gives about 3.602, so a=-4 and b=1 make an exponent of about -0.398. A
                // zero input makes log10 return negative infinity.
                double logValue = coefficient_a + coefficient_b * Math.Log10(chokei * chokei * jyuko);
                zaiseki = (float)Math.Pow(ResourceTables.GetDouble(3), logValue);
                return true;
            }

            //計算式タイプが3の場合
            if (plusJyushuType == Constants.CHOKUKUBUN_THREE)
            {
                // Like kind 2, but diameter and height get separate weights: a + b·log10(D) +
                // c·log10(H).
                double logValue = coefficient_a + coefficient_b * Math.Log10(chokei) + coefficient_c * Math.Log10(jyuko);
                zaiseki = (float)Math.Pow(ResourceTables.GetDouble(3), logValue);
                return true;
            }

            //計算式タイプが4の場合
            if (plusJyushuType == Constants.Chokukubun_FOUR)
            {
                double surplus = 0.0;
                // Computes the volume again for the same place and size, using the species in
                // DEFAULT_JYUSHU_CALC_JIGYOKU, and this row's own coefficients are not used.
                bool result = CalcZaiseki(prof, area, Constants.DEFAULT_JYUSHU_CALC_JIGYOKU, chokei, jyuko, ref surplus);

                if (result)
                {
                    // Rescales the inner result linearly with GetDouble(28) as the offset and
                    // GetDouble(29) as the factor; the inner success flag becomes this call's
                    // result.
                    zaiseki = ResourceTables.GetDouble(28) + ResourceTables.GetDouble(29) * surplus;
                }
                else
                {
                    zaiseki = 0.0;
                }

                return result;
            }

            //計算式タイプが5の場合
            if (plusJyushuType == Constants.Chokukubun_FIVE)
            {
                // Multiplies H by a bracket of terms in 1/H, 1/H², 1/D and 1/D², each scaled by
                // GetDouble(12). It divides by GetDouble(8) and scales by g·(D/k)². A zero H or D
                // gives infinity or NaN in double arithmetic, and unlike kinds 1 to 3 this result
                // is not rounded to float.
                zaiseki = jyuko * (coefficient_a + coefficient_b * ResourceTables.GetDouble(12) / jyuko
                    + coefficient_c * ResourceTables.GetDouble(12) / (jyuko * jyuko) + (coefficient_d + coefficient_e
                    * ResourceTables.GetDouble(12) / chokei - coefficient_f * ResourceTables.GetDouble(12)
                    / (chokei * chokei))) / ResourceTables.GetDouble(8) * coefficient_g * (chokei / ResourceTables.GetFloat(27)
                    * (chokei / ResourceTables.GetFloat(27)));
                return true;
            }

            // An unrecognised formula kind returns false with zaiseki still 0.
            return false;
        }

        /// <summary>
        /// Converts a volume to biomass through the biomass factors of the species whose name
        /// occurs in jyushu; biomass stays 0 if no factor row is found.
        /// </summary>
        public void CalcTanso(double zaiseki, int rinrei, string jyushu, ref double biomass)
        {
            double expansion;

            biomass = 0.0;

            //林齢が0以下の場合は既定の林齢とする
            if (rinrei <= 0)
            {
                // Substitutes the stored default age, so a missing age still picks one of the two
                // expansion factors.
                rinrei = ResourceTables.GetInt(139);
            }

            jyushu = jyushu.Trim();

            string jigyoname = "";

            //樹種名を含む係数行を探す
            foreach (DataRow row in this.dtTodoEsomatsu.Rows)
            {
                string kihonjigyoname = Convert.ToString(row[Constants.BIOMASS_COLUMN_JYUSHU]);

                // This is a substring test, so species text longer than the table name still
                // matches; when several names occur in it, the earliest table row wins.
                if (jyushu.IndexOf(kihonjigyoname) >= 0)
                {
                    jigyoname = kihonjigyoname;
                    break;
                }
            }

            DataRow[] biomassRows = this.dtTodoEsomatsu.Select(string.Concat(Constants.BIOMASS_FILTER_JYUSHU, jigyoname, Constants.CALC_ZAISEKI_FILTER_END));
            // When no factor row is selected, biomass is left at 0.
            if (biomassRows.Length > 0)
            {
                //林齢20年以下と超で拡大係数を切り替える
                if (rinrei <= 20)
                {
                    // Ages up to and including 20 use the young factor, and 21 or more use the old
                    // one.
                    expansion = (double)biomassRows[0][Constants.BIOMASS_COLUMN_BEF_YOUNG];
                }
                else
                {
                    expansion = (double)biomassRows[0][Constants.BIOMASS_COLUMN_BEF_OLD];
                }

                // The formula is volume × density × expansion × (GetDouble(12) + root ratio). For
                // example, volume 100, density 0.4, expansion 1.5 and a bracket of 1.25 give 100 ×
                // 0.4 × 1.5 × 1.25 = 75.
                biomass = zaiseki * (double)biomassRows[0][Constants.BIOMASS_COLUMN_DENSITY]
                    * expansion * (ResourceTables.GetDouble(12) + (double)biomassRows[0][Constants.BIOMASS_COLUMN_ROOT_RATIO]);
            }
        }
    }
}
