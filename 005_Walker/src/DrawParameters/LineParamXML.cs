/*
 * Builds the default line-drawing settings for LineParameters and passes them, with a file name
 * taken from the string resources, to ParametersXML.SetParameters. setLineParameters gets its
 * defaults through LineParametersFactory.cij, which calls back into setInitialParameters.
 * setInitialParameters fills a new LineParameters through the small internal setter classes below.
 * Each of those classes wraps one property assignment, and several write a member other than the
 * one their name suggests, so the target is whatever their body assigns.
 */
using System.Xml.Serialization;
using OpenTK;
using OpenTK.Graphics;
using Owl;

namespace Owl.Walker.DrawParameters
{
    public static class LineParamXML
    {
        /// <summary>
        /// Read once when the class is first used, so every call of setLineParameters passes this
        /// same name.
        /// </summary>
        private static string fileName = StringResources.bvf(18818);

        /// <summary>
        /// A complete default object is built on every call before it is handed over, so the
        /// defaults passed never carry changes made to an earlier result.
        /// </summary>
        public static LineParameters setLineParameters()
        {
            LineParameters defaultParameters = LineParametersFactory.cij();

            return ParametersXML.SetParameters<LineParameters>(fileName, defaultParameters);
        }
        #region "XML設定情報作成"

        /// <summary>
        /// Starts from a plain new LineParameters, so any member not assigned here keeps its
        /// constructor value. Three separate LineProperty instances are created, one each for
        /// ChosaAreaLineProperty, GroundLineProperty and ContourLineProperty, so changing one slot
        /// later leaves the others alone.
        /// </summary>
        public static LineParameters setInitialParameters()
        {
            LineParameters LP = LineParametersDefaults.cil();

            // Each property gets LineColor, LineWidth, ChangeLineTypeFlag (false for all three),
            // StippleFactor and StipplePattern. The setter names don't match these targets; for
            // example, LinePropertyNameSetter.cip writes LineColor.
            LineProperty linkProperty = LinePropertyFactory.cin();
            LinePropertyNameSetter.cip(linkProperty, StringResources.bvf(18832));
            LinePropertyWidthSetter.cir(linkProperty, ResourceArrays.GetSingle(7));
            LinePropertyVisibleSetter.cit(linkProperty, false);
            LinePropertyColorSetter.civ(linkProperty, 1);
            LinePropertyTextSetter.cix(linkProperty, StringResources.bvf(18807));
            LineParametersLinker.ciz(LP, linkProperty);

            // Uses the same stipple factor of 1 and the same stipple pattern resource as the first
            // property; only its LineColor and LineWidth resources differ.
            LineProperty setProperty = LinePropertyFactory.cin();
            LinePropertyNameSetter.cip(setProperty, StringResources.bvf(18798));
            LinePropertyWidthSetter.cir(setProperty, ResourceArrays.GetSingle(1));
            LinePropertyVisibleSetter.cit(setProperty, false);
            LinePropertyColorSetter.civ(setProperty, 1);
            LinePropertyTextSetter.cix(setProperty, StringResources.bvf(18807));
            LineParametersPropertySetter.cjb(LP, setProperty);

            // Takes its stipple factor from the integer resource table, where the other two use
            // the literal 1.
            LineProperty addProperty = LinePropertyFactory.cin();
            LinePropertyNameSetter.cip(addProperty, StringResources.bvf(18791));
            LinePropertyWidthSetter.cir(addProperty, ResourceArrays.GetSingle(6));
            LinePropertyVisibleSetter.cit(addProperty, false);
            LinePropertyColorSetter.civ(addProperty, ResourceArrays.GetInt32(3));
            LinePropertyTextSetter.cix(addProperty, StringResources.bvf(18807));
            LineParametersPropertyAdder.cjd(LP, addProperty);

            // The scalar settings written here are ContourIgnoredLength, PCD_DivisionNumber,
            // HosoriLineLineWidth, HosoriCircleLineWidth and BackgroundColor, in that order.
            LineParametersWidthSetter.cjf(LP, ResourceArrays.GetSingle(8));
            LineParametersStyleSetter.cjh(LP, ResourceArrays.GetInt32(3));
            LineParametersSizeSetter.cjj(LP, ResourceArrays.GetSingle(7));
            LineParametersColorSetter.cjl(LP, ResourceArrays.GetSingle(1));
            LineParametersFontSetter.cjn(LP, StringResources.bvf(18825));

            return LP;
        }
        #endregion
    }

    internal static class LineParametersFactory
    {
        /// <summary>
        /// This is the only source of the defaults used by setLineParameters, and it delegates
        /// straight to setInitialParameters.
        /// </summary>
        public static LineParameters cij() { return LineParamXML.setInitialParameters(); }
    }

    internal static class LineParametersDefaults
    {
        public static LineParameters cil() { return new LineParameters(); }
    }

    internal static class LinePropertyFactory
    {
        public static LineProperty cin() { return new LineProperty(); }
    }

    internal static class LinePropertyNameSetter
    {
        /// <summary>
        /// Writes LineColor, not a name.
        /// </summary>
        public static void cip(LineProperty property, string value) { property.LineColor = value; }
    }

    internal static class LinePropertyWidthSetter
    {
        public static void cir(LineProperty property, float value) { property.LineWidth = value; }
    }

    internal static class LinePropertyVisibleSetter
    {
        public static void cit(LineProperty property, bool value) { property.ChangeLineTypeFlag = value; }
    }

    internal static class LinePropertyColorSetter
    {
        public static void civ(LineProperty property, int value) { property.StippleFactor = value; }
    }

    internal static class LinePropertyTextSetter
    {
        public static void cix(LineProperty property, string value) { property.StipplePattern = value; }
    }

    internal static class LineParametersLinker
    {
        public static void ciz(LineParameters parameters, LineProperty value) { parameters.ChosaAreaLineProperty = value; }
    }

    internal static class LineParametersPropertySetter
    {
        public static void cjb(LineParameters parameters, LineProperty value) { parameters.GroundLineProperty = value; }
    }

    internal static class LineParametersPropertyAdder
    {
        public static void cjd(LineParameters parameters, LineProperty value) { parameters.ContourLineProperty = value; }
    }

    internal static class LineParametersWidthSetter
    {
        public static void cjf(LineParameters parameters, float value) { parameters.ContourIgnoredLength = value; }
    }

    internal static class LineParametersStyleSetter
    {
        public static void cjh(LineParameters parameters, int value) { parameters.PCD_DivisionNumber = value; }
    }

    internal static class LineParametersSizeSetter
    {
        public static void cjj(LineParameters parameters, float value) { parameters.HosoriLineLineWidth = value; }
    }

    internal static class LineParametersColorSetter
    {
        public static void cjl(LineParameters parameters, float value) { parameters.HosoriCircleLineWidth = value; }
    }

    internal static class LineParametersFontSetter
    {
        public static void cjn(LineParameters parameters, string value) { parameters.BackgroundColor = value; }
    }
}
