// Stand-in for the iOS store plugin that Define binds with [DllImport("__Internal")]: built into lib__Internal.so.

// int, as .NET marshals bool by default (4 bytes)
static int s_canMakePurchases = 0;

int canMakePurchases(void)
{
	return s_canMakePurchases;
}

// Test only
void setCanMakePurchasesForTest(int can)
{
	s_canMakePurchases = can;
}
