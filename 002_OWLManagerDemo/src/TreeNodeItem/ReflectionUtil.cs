namespace OWLManager.TreeNodeItem
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Reflection.Emit;
    using OWLManager.OptionItem;

    /// <summary>
    /// ノード情報ファイル（OWLInfo.txt）のモデル型をオプション定義から作成する
    /// </summary>
    public static class ReflectionUtil
    {
        /// <summary>
        /// 親ノードのモデル型
        /// </summary>
        private static Type parentModelType;

        /// <summary>
        /// 子ノードのモデル型
        /// </summary>
        private static Type childModelType;

        /// <summary>
        /// 親ノード・子ノードのモデル型を取得する。
        /// 型はオプション定義の項目名を string のプロパティに持ち、初回の呼び出しで作成する。
        /// </summary>
        /// <param name="objectType">親ノードのモデル型</param>
        /// <param name="objectAs">子ノードのモデル型</param>
        public static void LoadModel(ref Type objectType, ref Type objectAs)
        {
            if (ReflectionUtil.parentModelType == null) {
                AssemblyBuilder assemblyBuilder = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("OWLInfoModel"), AssemblyBuilderAccess.Run);
                ModuleBuilder moduleBuilder = assemblyBuilder.DefineDynamicModule("OWLInfoModel");
                ReflectionUtil.parentModelType = ReflectionUtil.createModelType(moduleBuilder, "ParentNodeInfo", Const.OPTION_DATA_MODEL_PARENT_NODE);
                ReflectionUtil.childModelType = ReflectionUtil.createModelType(moduleBuilder, "ChildNodeInfo", Const.OPTION_DATA_MODEL_CHILD_NODE);
            }

            objectType = ReflectionUtil.parentModelType;
            objectAs = ReflectionUtil.childModelType;
        }

        /// <summary>
        /// オプション定義の既定の項目を string のプロパティに持つ型を作成する
        /// </summary>
        /// <param name="moduleBuilder">型を作成するモジュール</param>
        /// <param name="typeName">型名</param>
        /// <param name="optionName">オプション名</param>
        /// <returns>作成した型</returns>
        private static Type createModelType(ModuleBuilder moduleBuilder, string typeName, string optionName)
        {
            TypeBuilder typeBuilder = moduleBuilder.DefineType(typeName, TypeAttributes.Public | TypeAttributes.Class);
            typeBuilder.DefineDefaultConstructor(MethodAttributes.Public);

            OptionsModel optionsModel = OptionModelManager.GetInstance().GetOptionsModel(optionName);
            List<OptionItemModel> itemModelList = optionsModel.GetItemsModel(Const.OPTION_DATA_ITEM_MODEL_DEFAULT_ITEM_LIST).OptionItems;
            MethodAttributes methodAttributes = MethodAttributes.Public | MethodAttributes.SpecialName | MethodAttributes.HideBySig;
            foreach (OptionItemModel itemModel in itemModelList) {
                FieldBuilder fieldBuilder = typeBuilder.DefineField("_" + itemModel.Name, typeof(string), FieldAttributes.Private);
                PropertyBuilder propertyBuilder = typeBuilder.DefineProperty(itemModel.Name, PropertyAttributes.None, typeof(string), null);

                MethodBuilder getMethod = typeBuilder.DefineMethod("get_" + itemModel.Name, methodAttributes, typeof(string), Type.EmptyTypes);
                ILGenerator getIL = getMethod.GetILGenerator();
                getIL.Emit(OpCodes.Ldarg_0);
                getIL.Emit(OpCodes.Ldfld, fieldBuilder);
                getIL.Emit(OpCodes.Ret);

                MethodBuilder setMethod = typeBuilder.DefineMethod("set_" + itemModel.Name, methodAttributes, null, new Type[] { typeof(string) });
                ILGenerator setIL = setMethod.GetILGenerator();
                setIL.Emit(OpCodes.Ldarg_0);
                setIL.Emit(OpCodes.Ldarg_1);
                setIL.Emit(OpCodes.Stfld, fieldBuilder);
                setIL.Emit(OpCodes.Ret);

                propertyBuilder.SetGetMethod(getMethod);
                propertyBuilder.SetSetMethod(setMethod);
            }

            return typeBuilder.CreateType();
        }
    }
}
