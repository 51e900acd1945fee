/*
 * Set by the main window whenever a project is chosen from its menu.
 */
namespace 隧道测量V3._0版
{
    class 项目
    {
        //当前编辑的项目名称
        public static string 编辑名称;
    }
}
