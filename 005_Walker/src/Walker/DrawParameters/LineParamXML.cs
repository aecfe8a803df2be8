using System.Xml.Serialization;
using OpenTK;
using OpenTK.Graphics;
using Owl;

namespace Owl.Walker.DrawParameters
{
    public static class LineParamXML
    {
        private static string fileName = StringResources.bvf(18818);

        public static LineParameters setLineParameters()
        {
            LineParameters defaultParameters = LineParametersFactory.cij();

            return ParametersXML.SetParameters<LineParameters>(fileName, defaultParameters);
        }
        #region "XML設定情報作成"

        public static LineParameters setInitialParameters()
        {
            LineParameters LP = LineParametersDefaults.cil();

            LineProperty linkProperty = LinePropertyFactory.cin();
            LinePropertyNameSetter.cip(linkProperty, StringResources.bvf(18832));
            LinePropertyWidthSetter.cir(linkProperty, ResourceArrays.GetSingle(7));
            LinePropertyVisibleSetter.cit(linkProperty, false);
            LinePropertyColorSetter.civ(linkProperty, 1);
            LinePropertyTextSetter.cix(linkProperty, StringResources.bvf(18807));
            LineParametersLinker.ciz(LP, linkProperty);

            LineProperty setProperty = LinePropertyFactory.cin();
            LinePropertyNameSetter.cip(setProperty, StringResources.bvf(18798));
            LinePropertyWidthSetter.cir(setProperty, ResourceArrays.GetSingle(1));
            LinePropertyVisibleSetter.cit(setProperty, false);
            LinePropertyColorSetter.civ(setProperty, 1);
            LinePropertyTextSetter.cix(setProperty, StringResources.bvf(18807));
            LineParametersPropertySetter.cjb(LP, setProperty);

            LineProperty addProperty = LinePropertyFactory.cin();
            LinePropertyNameSetter.cip(addProperty, StringResources.bvf(18791));
            LinePropertyWidthSetter.cir(addProperty, ResourceArrays.GetSingle(6));
            LinePropertyVisibleSetter.cit(addProperty, false);
            LinePropertyColorSetter.civ(addProperty, ResourceArrays.GetInt32(3));
            LinePropertyTextSetter.cix(addProperty, StringResources.bvf(18807));
            LineParametersPropertyAdder.cjd(LP, addProperty);

            LineParametersWidthSetter.cjf(LP, ResourceArrays.GetSingle(8));
            LineParametersStyleSetter.cjh(LP, ResourceArrays.GetInt32(3));
            LineParametersSizeSetter.cjj(LP, ResourceArrays.GetSingle(7));
            LineParametersColorSetter.cjl(LP, ResourceArrays.GetSingle(1));
            LineParametersFontSetter.cjn(LP, StringResources.bvf(18825));

            return LP;
        }
        #endregion
    }
}
