using System;

namespace OWLManager.Common
{
    /// <summary>
    /// 材積・バイオマス計算用の定数
    /// </summary>
    public static class Constants
    {
        //材積計算用定数表ファイル名(実行ファイルと同じフォルダ)
        public const String CALC_ZAISEKI_FILE_NAME = "ZaisekiCalc.csv";

        //材積計算用定数表の区切り文字
        public const String CALC_ZAISEKI_HEADER_SEARCH = ",";

        //材積計算用定数表の文字コード
        public const String DEFAULT_CHARTACTER_CODE = "Shift_JIS";

        //材積計算用定数表の列名
        public const String CALC_ZAISEKI_COLUMN_TODOUFUKEN = "都道府県";
        public const String CALC_ZAISEKI_COLUMN_CHIIKI = "地域";
        public const String CALC_ZAISEKI_COLUMN_JYUSHU = "樹種";
        public const String CALC_ZAISEKI_COLUMN_LOWER_FOR_CHOKEI = "直径下限";
        public const String CALC_ZAISEKI_COLUMN_UPPER_FOR_CHOKEI = "直径上限";
        public const String CALC_ZAISEKI_COLUMN_CALCURATE_KIND = "計算式タイプ";
        public const String CALC_ZAISEKI_COLUMN_COEFFICIENT_A = "係数a";
        public const String CALC_ZAISEKI_COLUMN_COEFFICIENT_B = "係数b";
        public const String CALC_ZAISEKI_COLUMN_COEFFICIENT_C = "係数c";
        public const String CALC_ZAISEKI_COLUMN_COEFFICIENT_D = "係数d";
        public const String CALC_ZAISEKI_COLUMN_COEFFICIENT_E = "係数e";
        public const String CALC_ZAISEKI_COLUMN_COEFFICIENT_F = "係数f";
        public const String CALC_ZAISEKI_COLUMN_COEFFICIENT_G = "係数g";
        public const String CALC_ZAISEKI_COLUMN_COEFFICIENT_H = "係数h";

        //検索条件(列名 = '値' AND 直径下限 <= '直径' AND 直径上限 > '直径')
        public const String CALC_ZAISEKI_FILTER_EQUAL = " = '";
        public const String CALC_ZAISEKI_FILTER_AND = "' AND ";
        public const String CALC_ZAISEKI_FILTER_LOWER = " <= '";
        public const String CALC_ZAISEKI_FILTER_UPPER = " > '";
        public const String CALC_ZAISEKI_FILTER_END = "'";

        //計算式タイプ
        public const int CHOKUKUBUN_ONE = 1;
        public const int CHOKUKUBUN_TWO = 2;
        public const int CHOKUKUBUN_THREE = 3;
        public const int Chokukubun_FOUR = 4;
        public const int Chokukubun_FIVE = 5;

        //計算式タイプ4で基準にする樹種
        public const String DEFAULT_JYUSHU_CALC_JIGYOKU = "スギ";

        //バイオマス計算用係数テーブル
        public const String BIOMASS_TABLE_NAME = "バイオマス係数";
        public const String BIOMASS_COLUMN_JYUSHU = "樹種";
        public const String BIOMASS_COLUMN_BEF_YOUNG = "拡大係数20年以下";
        public const String BIOMASS_COLUMN_BEF_OLD = "拡大係数21年以上";
        public const String BIOMASS_COLUMN_ROOT_RATIO = "地下部比率";
        public const String BIOMASS_COLUMN_DENSITY = "容積密度";
        public const String BIOMASS_FILTER_JYUSHU = BIOMASS_COLUMN_JYUSHU + CALC_ZAISEKI_FILTER_EQUAL;

        //樹種別の係数(日本国温室効果ガスインベントリ報告書の樹種別 拡大係数・地下部比率・容積密度[t/m3])
        public const String BIOMASS_BEF_DEFAULT = "1.40";
        public const String BIOMASS_BEF_OLD_DEFAULT = "1.23";
        public const String BIOMASS_ROOT_RATIO_DEFAULT = "0.26";

        public const String BIOMASS_JYUSHU_1 = "スギ";
        public const String BIOMASS_BEF_YOUNG_1 = "1.57";
        public const String BIOMASS_ROOT_RATIO_1 = "0.25";
        public const String BIOMASS_DENSITY_1 = "0.314";

        public const String BIOMASS_JYUSHU_2 = "ヒノキ";
        public const String BIOMASS_BEF_YOUNG_2 = "1.55";
        public const String BIOMASS_BEF_OLD_2 = "1.24";
        public const String BIOMASS_DENSITY_2 = "0.407";

        public const String BIOMASS_JYUSHU_3 = "アカマツ";
        public const String BIOMASS_BEF_YOUNG_3 = "1.63";
        public const String BIOMASS_DENSITY_3 = "0.451";

        public const String BIOMASS_JYUSHU_4 = "カラマツ";
        public const String BIOMASS_BEF_YOUNG_4 = "1.50";
        public const String BIOMASS_BEF_OLD_4 = "1.15";
        public const String BIOMASS_ROOT_RATIO_4 = "0.29";
        public const String BIOMASS_DENSITY_4 = "0.404";

        public const String BIOMASS_JYUSHU_5 = "トドマツ";
        public const String BIOMASS_BEF_YOUNG_5 = "1.88";
        public const String BIOMASS_BEF_OLD_5 = "1.38";
        public const String BIOMASS_ROOT_RATIO_5 = "0.21";
        public const String BIOMASS_DENSITY_5 = "0.318";

        public const String BIOMASS_JYUSHU_6 = "エゾマツ";
        public const String BIOMASS_BEF_YOUNG_6 = "2.18";
        public const String BIOMASS_BEF_OLD_6 = "1.48";
        public const String BIOMASS_ROOT_RATIO_6 = "0.23";
        public const String BIOMASS_DENSITY_6 = "0.357";

        public const String BIOMASS_JYUSHU_7 = "モミ";
        public const String BIOMASS_ROOT_RATIO_7 = "0.40";
        public const String BIOMASS_DENSITY_7 = "0.423";

        public const String BIOMASS_JYUSHU_8 = "ブナ";
        public const String BIOMASS_BEF_YOUNG_8 = "1.58";
        public const String BIOMASS_BEF_OLD_8 = "1.32";
        public const String BIOMASS_DENSITY_8 = "0.573";

        public const String BIOMASS_JYUSHU_9 = "ナラ";
        public const String BIOMASS_BEF_OLD_9 = "1.26";
        public const String BIOMASS_DENSITY_9 = "0.624";

        public const String BIOMASS_JYUSHU_10 = "カンバ";
        public const String BIOMASS_BEF_YOUNG_10 = "1.31";
        public const String BIOMASS_BEF_OLD_10 = "1.20";
        public const String BIOMASS_DENSITY_10 = "0.468";
    }
}
