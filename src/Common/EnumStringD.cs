/*
 * Maps AiStrategyType values to their rows from EnumString.csv. Init keeps only rows whose
 * EnumType text occurs inside the full type name of AiStrategyType. It parses each kept row's Enum
 * text into that enum and stores the row under it. Old entries are cleared first, so a reload
 * replaces them.
 */
using System;
using System.Collections.Generic;

namespace Common
{
    public class EnumStringD
    {
        public static EnumStringD Instance = new EnumStringD();
        private Dictionary<AiStrategyType, EnumStringTemplate> myAiStrategyStringDic = new Dictionary<AiStrategyType, EnumStringTemplate>();
        

        public void Init()
        {
            CsvFileAutoUpdate.Instance.RegisterUpdateAction("EnumString.csv", Instance.Init);
            List<EnumStringTemplate> bonusTemplateList = JsonImportD.Instance.ReadCsvFileToJsonList<EnumStringTemplate>("EnumString.csv");
            string str1 = typeof(AiStrategyType).ToString();
            myAiStrategyStringDic.Clear();
            //按行读取CSV到对应列表里
            foreach (EnumStringTemplate template in bonusTemplateList)
            {
                // This is a substring test against the full type name: a row whose EnumType is
                // "AiStrategyType" matches, and so would any shorter fragment of that name.
                if (str1.Contains(template.EnumType))
                {
                    AiStrategyType key = template.Enum.ToEnum<AiStrategyType>();
                    myAiStrategyStringDic[key] = template;
                }
            }
        }

        public EnumStringTemplate GetAiStrategyString(AiStrategyType type)
        {
            if (myAiStrategyStringDic.ContainsKey(type))
                return myAiStrategyStringDic[type];
            return null;
        }


    }

}
