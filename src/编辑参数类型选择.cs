namespace 隧道测量V3._0版
{
    class 编辑参数类型选择
    {
        //详细参数窗体显示的类型：平曲线参数 或 竖曲线参数
        public static string 编辑类型;
    }
}
