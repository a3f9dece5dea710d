using System.Collections;

namespace Framework.Printing
{
    /// <summary>
    /// This class accepts commands and breaks them into pages according to
    /// page size.
    /// </summary>
    public class PagePrinterClass : Printer 
    {
        ArrayList _pages = new ArrayList();
        
        
        /// <summary>
        /// With no height set, a page never overflows, so every command lands on one page.
        /// </summary>
        float _pageHeight = float.MaxValue;

        #region Headers And Footers
        ArrayList _pageHeaders = new ArrayList();
        ArrayList _pageFooters = new ArrayList();

        ArrayList _dataHeader = new ArrayList();
        ArrayList _dataFooter = new ArrayList();
        #endregion
        
        /// <summary>
        /// it is true when a page has been started.
        /// </summary>
        bool _pageStarted = false;
        bool _lastWasDataPrining = false;
        bool _wasDataPrintedInThisPage = false;

        public PagePrinterClass()
        {
        }

        bool _excecuting = false;

        /// <summary>
        /// This method should be called only once
        /// It will ensure that if a page was started it will have all of its footers.
        /// after calling this method you shouldn't call any other method in this instance
        /// </summary>
        public void Close()
        {
            ClosePreviousPage();
        }

        private ArrayList _commandsInPage
        {
            // The last list in _pages is the page being filled. Reading this when _pages is empty
            // throws, so callers check Count first.
            get { return _pages[_pages.Count - 1] as ArrayList; }
        }
        
        public void SetPageHeight(float val)
        {
            _pageHeight = val;
        }

        

        /// <summary>
        /// This method checks if there is a page opend then it closes it, adding the footers
        /// </summary>
        private void ClosePreviousPage()
        {
            // A page already closed, or no page at all, gets no footers. This makes repeated
            // calls to Close, GetPages and GetPrintCommandString harmless.
            if (!_pageStarted)
                return;

            // A data run still open when the page ends gets its data footer on this page.
            if(_lastWasDataPrining)
                DataFooters();
            
            PageFooters();

            
            _pageStarted = false;

            // Resetting this means a data run that goes on after a page break gets its data header
            // again on the new page.
            _lastWasDataPrining = false;
            _wasDataPrintedInThisPage = false;
        }


        public void Print(PrintCommand command)
        {
            // Plain output ends any open data run, so its data footer comes before this command.
            if(_lastWasDataPrining)
                DataFooters();

            // Room for the page footers is always reserved. Example: height 100, footers 10, used
            // 85, command 10 gives 105 > 100, so a new page starts. Headers and footers fit in
            // the room kept for them.
            if(!_excecuting && SpaceForPageFooter + command.Height + CurrentPageOfset > _pageHeight)
                NewPage();
            
            

            // Opening a page prints the page headers before the command itself.
            CheckIfPageStarted();
            InternalPrint(command);

            _lastWasDataPrining = false;
        }

        private void InternalPrint(PrintCommand command)
        {
            _commandsInPage.Add(command);
        }

        private void CheckIfPageStarted()
        {
            if(_pageStarted)
                return;
            
            _pages.Add(new ArrayList());

            
            _pageStarted = true;

            PageHeaders();
        }

        public void PrintData(PrintCommand command)
        {
            if(!_lastWasDataPrining)//has to print the data header now
            {
               
                // The first row of a run needs room for the data header, the row and the data
                // footer together, so a header is never left alone at the bottom of a page.
                if(SpaceForDataFooter + SpaceForDataHeader + SpaceForPageFooter + command.Height  + CurrentPageOfset > _pageHeight)
                    NewPage();
            }
            else
            {
                // Later rows only need room for themselves plus the data and page footers, because
                // the header is already printed.
                if(SpaceForPageFooter + SpaceForDataFooter + CurrentPageOfset + command.Height > _pageHeight)
                    NewPage();
            }
            
            CheckIfPageStarted();
           
            if(!_lastWasDataPrining)
                DataHeaders();
            InternalPrint(command);
            _lastWasDataPrining = true;

            _wasDataPrintedInThisPage = true;
        }

        public void NewPage()
        {
            ClosePreviousPage();
        }

        public void NewDataPage()
        {
            // This breaks the page only if data was printed on it. Otherwise the next data run
            // stays on the current page.
            if(_wasDataPrintedInThisPage)
                NewPage();

        }

        internal string GetPrintCommandString(int page, int line)
        {
            // The current page is closed first so its footers are part of what is read.
            ClosePreviousPage();
                
            return (_pages[page] as ArrayList)[line].ToString();
        }

        public System.Collections.IEnumerator GetPages()
        {
            ClosePreviousPage();
            return  _pages.GetEnumerator();
        }

        public int PageCount
        {
            get
            {
                return _pages.Count;
            }
        }

       
        #region Dealing With Page Headers And Footers
        private void PageHeaders()
        {
            ExcecuteCommands(_pageHeaders);
        }

        private void ExcecuteCommands(System.Collections.IEnumerable commands)
        {
            // Header and footer commands print back through this printer. The flag stops them from
            // starting header output again while it runs.
            if(_excecuting)
                return;

            _excecuting = true;
            foreach (PrintingCommand c in commands)
            {
                c.Print(this);
            }
            _excecuting = false;
        }
        private void PageFooters()
        {
            ExcecuteCommands(_pageFooters);
        }

        private void DataHeaders()
        {
            ExcecuteCommands(_dataHeader);
        }
        
        private void DataFooters()
        {
            ExcecuteCommands(_dataFooter);
        }
        
        /// <summary>
        /// creates a sum of the height of all page footers.
        /// </summary>
        private float SpaceForPageFooter
        {
            get
            {
                float res = 0;
                foreach (PrintingCommand pc in _pageFooters)
                {
                    res += pc.HeightRequiredForPrinting;
                }
                return res;
            }
        }

        private float SpaceForDataFooter
        {
            get
            {
                float res = 0;
                foreach (PrintingCommand pc in _dataFooter)
                {
                    res += pc.HeightRequiredForPrinting;
                }
                return res;
            }
        }

        private float SpaceForDataHeader
        {
            get
            {
                float res = 0;
                foreach (PrintingCommand pc in _dataHeader)
                {
                    res += pc.HeightRequiredForPrinting;
                }
                return res;
            }
        }

        /// <summary>
        /// creates a sum of the height of the command that are in the current page
        /// </summary>
        private float CurrentPageOfset
        {
            get
            {
                float res = 0;
                // Before a page is started, the last list in _pages belongs to a closed page, so
                // it must not be counted.
                if(!_pageStarted)
                    return 0;

                foreach (PrintCommand pc in _commandsInPage)
                {
                    res += pc.Height;    
                }
                return res;
            }
        }


        public void AddPageHeaderCommand(PrintingCommand c)
        {
            _pageHeaders.Add(c);
        }
        public void RemovePageHeaderCommand(PrintingCommand c)
        {
            _pageHeaders.Remove(c);
        }

        public void AddPageFooterCommand(PrintingCommand c)
        {
            _pageFooters.Add(c);
        }
        public void RemovePageFooterCommand(PrintingCommand c)
        {
            _pageFooters.Remove(c);
        }

        public void AddDataHeaderCommand(PrintingCommand c)
        {
            _dataHeader.Add(c);
        }
        public void RemoveDataHeaderCommand(PrintingCommand c)
        {
            _dataHeader.Remove(c);
        }

        public void AddDataFooterCommand(PrintingCommand c)
        {
            _dataFooter.Add(c);
        }
        public void RemoveDataFooterCommand(PrintingCommand c)
        {
            _dataFooter.Remove(c);
        }
        #endregion Dealing wtih page headers and footers
    }
}
